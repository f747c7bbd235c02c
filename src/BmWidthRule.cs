namespace Com.Welrivex.Db
{
    /// <summary>
    /// 上模/底模宽度规格
    /// </summary>
    public class BmWidthRule : BaseEntity
    {
        /// <summary>
        /// 最小宽度
        /// </summary>
        public int minWidth { get; set; }

        /// <summary>
        /// 最大宽度
        /// </summary>
        public int maxWidth { get; set; }

        /// <summary>
        /// 使用的宽度
        /// </summary>
        public int bmWidth { get; set; }

        /// <summary>
        /// 状态：0-使用，1-禁用
        /// </summary>
        public int state { get; set; }

        /// <summary>
        /// Only state 1 maps to the disabled label; 0 and every other value get the in-use label.
        /// </summary>
        public string stateName{
            get{
                if(state == 1){
                    return "禁用";
                }
                return "使用";
            }
        }
    }
}
