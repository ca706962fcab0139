/*
 * Holds one footer record of the site, with an id, two text values that start empty and a time,
 * and finds a record by id through a one-clause equality query.
 */
using System;
using PersistenceLayer;

namespace BusinessEntity
{
    /// <summary>
    /// 底部（主办、版权）
    /// </summary>
    public class foolBarEntity : EntityObject
    {
        public int id { get; set; }
        public string fooldb1 { get; set; } = "";
        public string fooldb2 { get; set; } = "";
        public DateTime time { get; set; }
    }

    public static class foolBarEntityAction
    {
        public static foolBarEntity RetrieveAfoolBarEntity(int id)
        {
            RetrieveCriteria query = new RetrieveCriteria(typeof(foolBarEntity));
            query.GetNewCondition().AddEqualTo("id", id);
            return query.AsEntity() as foolBarEntity;
        }
    }
}
