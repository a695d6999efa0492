using DomainServices.Entities.General;

namespace DomainServices.Dto.SparePart
{
    /// <summary>
    /// A user's permission on one screen.
    /// </summary>
    public class UserPermissionDTO
    {
        public string ArabicName { get; set; }
        public string FrmName { get; set; }
        public ScreenType Type { get; set; }
        public bool Show { get; set; }
        public bool Add { get; set; }
        public bool Update { get; set; }
        public bool Delete { get; set; }
        public bool Print { get; set; }
    }

    /// <summary>
    /// A user's permission on one screen, with the permission ID to edit it by.
    /// </summary>
    public class UserPermissionForEditDTO
    {
        public Guid ID { get; set; }
        public string ArabicName { get; set; }
        public bool Show { get; set; }
        public bool Add { get; set; }
        public bool Update { get; set; }
        public bool Delete { get; set; }
        public bool Print { get; set; }
    }
}
