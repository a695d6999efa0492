namespace DomainServices.Entities.SparePartEntities
{
    /// <summary>
    /// A node in the spare-part category tree; ParentID is null at a root node.
    /// </summary>
    public class SparePartCategory : BaseEntity
    {

        public long No { get; set; }

        /// <summary>
        /// قيمة تعبيرية على مستوى التفرع في شجرة التصنيف
        /// </summary>
        public int Level { get; set; }

        public required string Name { get; set; }


        public Guid? ParentID { get; set; }
        public SparePartCategory Parent { get; set; }
    }
}
