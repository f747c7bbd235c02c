namespace Com.Welrivex.Db
{
    /// <summary>
    /// 上模操作类
    /// </summary>
    public class TBmOp : BaseEntity
    {
        /// <summary>
        /// 批次ID
        /// </summary>
        public long BatchId { get; set; }
        /// <summary>
        /// TBmOpRepo.DeleteBySerialNo removes every row with this value. GetMaxSerialNo returns the
        /// highest stored value, or 0 when the table is empty.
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

        public int CutLength { get; set; }
        /// <summary>
        /// PLC剩余板标志: 0-未完成，1-已完成（导致余下板继续切割）
        /// </summary>
        public int LostFlag { get; set; }
         /// <summary>
        /// -0-待处理， 2-已进入夹模（完成）
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// True only when LostFlag is 1; 0 and any other value count as not set.
        /// </summary>
        public bool IsLost { get{ return this.LostFlag == 1 ;} }
    }
}
