/*
 * Holds an administrator account: an id, plus a name and password that start empty.
 */
using PersistenceLayer;

namespace BusinessEntity
{
    /// <summary>
    /// 管理员
    /// </summary>
    public class yc_adminEntity : EntityObject
    {
        public int id { get; set; }
        public string name { get; set; } = "";
        public string pwd { get; set; } = "";
    }
}
