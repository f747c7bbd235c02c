namespace Com.Welrivex.Db
{
    /// <summary>
    /// 底模做操作模型
    /// </summary>
    public class BBmOp : BaseEntity
    {
        /// <summary>
        /// 批次ID
        /// </summary>
        public long BatchId { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int SerialNo { get; set; }
        /// <summary>
        /// 夹模ID（根据规格表生产的数据号）
        /// </summary>
        public int SlId { get; set; }

        /// <summary>
        /// 夹模长度
        /// </summary>
        public int SlLength { get; set; }

        /// <summary>
        /// 需要的组合长度
        /// </summary>
        public int CompentLength { get; set; }

        /// <summary>
        /// TBmOpRepo also reads tbmop rows into this type, so a property added here is filled from
        /// either table when a select lists its column.
        /// </summary>
        public int CutLength { get; set; }
        /// <summary>
        /// PLC剩余板标志: 0-未完成，1-已完成（导致余下板继续切割）
        /// </summary>
        public int LostFlag { get; set; }

        /// <summary>
        /// 分拣框ID
        /// </summary>
        public int CapId { get; set; }

        /// <summary>
        /// 分拣框数量
        /// </summary>
        public int CapCount { get; set; }
        
        /// <summary>
        /// 状态: 0-待处理， 5-已完成（模块放在架子上）
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// True only when LostFlag is 1; 0 and any other value count as not set.
        /// </summary>
        public bool IsLost { get{ return this.LostFlag == 1 ;} }
    }
}
