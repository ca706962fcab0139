/*
 * Holds one item of a column, which the summary lists as an article, photo news, video or message,
 * together with its texts, two times, an isok flag and a click count. The string properties start
 * as empty strings, so a new item holds no null text until one is assigned. The static lookup adds
 * one equality clause on id and casts the first result back with as, which gives null when that
 * result is not a typeInfoEntity.
 */
using System;
using PersistenceLayer;

namespace BusinessEntity
{
    /// <summary>
    /// 信息（文章、图片新闻、视频、留言）
    /// </summary>
    public class typeInfoEntity : EntityObject
    {
        public int id { get; set; }
        public int typeid { get; set; }
        public string title { get; set; } = "";
        public string nenong { get; set; } = "";
        public string pritureSrc { get; set; } = "";
        public string zuozeName { get; set; } = "";
        public string Email { get; set; } = "";
        public string dianhua { get; set; } = "";
        public string huifuLiuYan { get; set; } = "";
        public DateTime time1 { get; set; }
        public DateTime time2 { get; set; }
        public bool isok { get; set; }
        public int clicksum { get; set; }
        public string remark { get; set; } = "";
    }

    public static class typeInfoEntityAction
    {
        public static typeInfoEntity RetrieveAtypeInfoEntity(int id)
        {
            RetrieveCriteria query = new RetrieveCriteria(typeof(typeInfoEntity));
            query.GetNewCondition().AddEqualTo("id", id);
            return query.AsEntity() as typeInfoEntity;
        }
    }
}
