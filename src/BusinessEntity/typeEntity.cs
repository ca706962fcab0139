/*
 * Holds one column of the site: its id, an integer fatid, a name, an image path, a time and a
 * remark. A static lookup adds one equality clause on id and casts the single result back with as.
 */
using System;
using PersistenceLayer;

namespace BusinessEntity
{
    /// <summary>
    /// 栏目
    /// </summary>
    public class typeEntity : EntityObject
    {
        public int id { get; set; }
        public int fatid { get; set; }
        public string typename { get; set; } = "";
        public string typeimage { get; set; } = "";
        public DateTime time { get; set; }
        public string remark { get; set; } = "";
    }

    public static class typeEntityAction
    {
        public static typeEntity RetrieveAtypeEntity(int id)
        {
            RetrieveCriteria query = new RetrieveCriteria(typeof(typeEntity));
            query.GetNewCondition().AddEqualTo("id", id);
            return query.AsEntity() as typeEntity;
        }
    }
}
