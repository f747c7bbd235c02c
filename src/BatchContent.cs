namespace Com.Welrivex.Db
{
    /// <summary>
    /// 批次-内容格式
    /// </summary>
    public class BatchContent
    {
        /// <summary>
        /// 底模-高度
        /// </summary>
        public int BBmHeight{
            // Stored in Batch.Content as JSON with Newtonsoft defaults, so property names are the
            // JSON keys. After a rename, older content reads that value back as 0, and the old key
            // is ignored.
            get;set;
        }
        /// <summary>
        /// 底模-长度
        /// </summary>
        public int BBmLength{
            get;set;
        }

        /// <summary>
        /// 底模-宽度
        /// </summary>
        public int BBmWidth{
            get;set;
        }
        /// <summary>
        /// 上模-高度
        /// </summary>
        public int TBmHeight{
            get;set;
        }

        /// <summary>
        /// 上模-长度
        /// </summary>
        public int TBmLength{
            get;set;
        }

        /// <summary>
        /// 上模-宽度
        /// </summary>
        public int TBmWidth{
            get;set;
        }

        /// <summary>
        /// 夹模-高度
        /// </summary>
        public int YmHeight{
            get;set;
        }

        /// <summary>
        /// 夹模-长度
        /// </summary>
        public int YmLength{
            get;set;
        }

        /// <summary>
        /// 夹模-宽度
        /// </summary>
        public int YmWidth{
            get;set;
        }

        /// <summary>
        /// 使用底模，0-不使用，1-使用。 对应使用夹模（当公母先下时，母模就使用夹模）
        /// </summary>

        public int UseBBmFlag{
            // The flags are plain ints holding 0 or 1; nothing in this type rejects other values.
            get;set;
        }

        /// <summary>
        /// 使用夹模，0-不使用，1-使用。 对应使用夹模（当公母先下时，母模就使用夹模）
        /// </summary>

        public int UseYmFlag{
            get;set;
        }

        /// <summary>
        /// 使用超上模板，0-不使用，1-使用。对应使用上模
        /// </summary>
        public int UseTopFlag{
            get;set;
        }

        /// <summary>
        /// 使用上模，0-不使用，1-使用。
        /// </summary>
        public int UseTBmFlag{
            get;set;
        }
    }
}
