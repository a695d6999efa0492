/*
 * Four filter modes, each given a second name that aliases the same value. Because All equals
 * None, a switch cannot use both as case labels.
 */
namespace DomainServices.Interface
{
    public enum ItemCategoryFilter
    {
        None,
        NoCategoryChild,
        NoChild,
        JustParent,
        All = None,
        NotHaveChild = NoCategoryChild,
        NotHaveItem = NoChild,
        Parent = JustParent
    }
}
