namespace Com.Welrivex.Db
{
    /// <summary>
    /// 母模-明细
    /// </summary>
    public class BmmInfo : BaseEntity
    {
        /// <summary>
        /// 夹模长度
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// 高度
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// 使用标识
        /// </summary>
        public int UseFlag { get; set; }
    }
}
