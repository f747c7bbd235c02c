namespace Com.Welrivex.Db
{
    /// <summary>
    /// 实体类
    /// </summary>
    public class BaseEntity
    {
        /// <summary>
        /// ID主键
        /// </summary>
        public long Id { get; set; }
    }
}
