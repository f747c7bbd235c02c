namespace Com.Welrivex.Db
{
    /// <summary>
    /// 批次/订单
    /// </summary>
    public class HisBatch : BaseEntity
    {
        /// <summary>
        /// 制品长度
        /// </summary>
        /// <value></value>
        public int ProductLength { get; set; }
        /// <summary>
        /// 制品宽度
        /// </summary>
        public int ProductWidth { get; set; }
        /// <summary>
        /// 制品高度
        /// </summary>
        public int ProductHeight { get; set; }
        /// <summary>
        /// 制品数量
        /// </summary>
        public int ProductCount { get; set; }
        /// <summary>
        /// 公模使用标识：0-不使用，1-使用
        /// </summary>
        public int MaleFlag { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 生产状态： 0-准备，1-进行中，2-已完成
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndTime { get; set; }
    }
}
