/*
 * Gives the rest of the program one shared repository object per table through static properties.
 * Each property creates its repository on first access and returns that same instance afterwards.
 * The repositories keep no fields of their own, so sharing one instance only avoids building it
 * again. HisBatchRepo reaches BatchRepo through this class.
 */
namespace Com.Welrivex.Db
{
    public class DbManager
    {
        /// <summary>
        /// Backing fields stay null until the matching property is first read.
        /// </summary>
        static BatchRepo _batch;

        static BmmInfoRepo _bmmInfo;

        static BBmOpRepo _bbmOp;

        static TBmOpRepo _tbmOp;

        static BmWidthRuleRepo _bmWidth;
        static YmInfoRepo _ymInfo;

        static HisBatchRepo _his;

        public static BatchRepo Batch
        {
            get{
                if(_batch == null){
                    _batch = new BatchRepo();
                }
                return _batch;
            }
        }

        public static BmmInfoRepo BmmInfo{
            get{
                if(_bmmInfo == null){
                    _bmmInfo = new BmmInfoRepo();
                }
                return _bmmInfo;
            }
        }

        public static BBmOpRepo BBmOp{
            get{
                if(_bbmOp == null){
                    _bbmOp = new BBmOpRepo();
                }
                return _bbmOp;
            }
        }

        public static TBmOpRepo TBmOp{
            get{
                if(_tbmOp == null){
                    _tbmOp = new TBmOpRepo();
                }
                return _tbmOp;
            }
        }
        public static BmWidthRuleRepo BmWidth{
            get{
                if(_bmWidth == null){
                    _bmWidth = new BmWidthRuleRepo();
                }
                return _bmWidth;
            }
        }

        public static YmInfoRepo YmInfo{
            get{
                if(_ymInfo == null){
                   _ymInfo = new YmInfoRepo();
                }
                return _ymInfo;
            }
        }

        public static HisBatchRepo His{
            get{
                if(_his == null){
                    _his = new HisBatchRepo();
                }
                return _his;
            }
        }
    }
}
