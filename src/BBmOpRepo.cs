/*
 * Reads and writes rows of the bbmop table by building SQL text with string.Format and running it
 * through a helper that SqlHelperFactory.Create returns afresh on every call. Lookups map rows
 * onto BBmOp objects and fill only the columns each query selects, so other properties keep their
 * defaults. Single writes report success as at least one affected row. Batch writes return the
 * result of ExecuteTransaction. The max helpers give the current largest serialNo, capId or slId,
 * and 0 for an empty table.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace Com.Welrivex.Db
{
    public class BBmOpRepo
    {
        public int GetNotFinishCount()
        {
            // Counts rows with state below 5, which the State comment names as finished.
            int state = 5;
            string sql = string.Format("select count(*) from bbmop where state < {0}",
                        state);

            return SqlHelperFactory.Create().ExecuteScalar<int>(sql);
        }

        /// <summary>
        /// Returns the largest serialNo: max over no rows is NULL, which the check below turns into
        /// 0, so an empty table gives 0 and rows numbered 3 and 7 give 7.
        /// </summary>
        public int GetMaxSerialNo()
        {
            string sql = "select max(serialNo) from bbmop ";

            var obj = SqlHelperFactory.Create().ExecuteScalar(sql);
            // A NULL or empty scalar means there are no rows, and Convert.ToInt32 cannot convert
            // either, so both return 0 first.
            if(obj == null || string.IsNullOrEmpty(obj.ToString())){
                return 0;
            }
            
            return Convert.ToInt32(obj);
        }
        /// <summary>
        /// Same NULL-to-0 handling as GetMaxSerialNo, applied to capId.
        /// </summary>
        public int GetMaxCapId()
        {
            string sql = "select max(capId) from bbmop ";

            var obj = SqlHelperFactory.Create().ExecuteScalar(sql);
            if(obj == null || string.IsNullOrEmpty(obj.ToString())){
                return 0;
            }
            
            return Convert.ToInt32(obj);
        }
        /// <summary>
        /// Same NULL-to-0 handling as GetMaxSerialNo, applied to slId.
        /// </summary>
        public int GetMaxSlId()
        {
            string sql = "select max(slId) from bbmop ";

            var obj = SqlHelperFactory.Create().ExecuteScalar(sql);
            if(obj == null || string.IsNullOrEmpty(obj.ToString())){
                return 0;
            }
            
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 根据ID取 
        /// </summary>
        /// <returns></returns>
        public BBmOp GetById(long Id)
        {
            // Only id, slId, capId and state are selected, so slLength, capCount, batchId and the
            // other properties of the returned object stay at their defaults.
            string sql = string.Format(
                @"select id,slId,capId,state from bbmop 
                        where id = {0} ",Id); 
            
            var tmp = SqlHelperFactory.Create().GetList<BBmOp>(sql);
            // A null list from the helper is passed on as null; otherwise the result is the first
            // row, or null when no row has the id.
            if(tmp == null){
                return null;
            }
            return tmp.FirstOrDefault();
        }
        /// <summary>
        /// 根据状态取 
        /// </summary>
        /// <returns></returns>
        public List<BBmOp> GetByState(int state)
        {
            // Rows come ordered by id; batchId and serialNo are not selected and stay 0 on each
            // object.
            string sql = string.Format(
                @"select id,slId,slLength,cutLength,compentLength,lostFlag,capId,capCount,state from bbmop 
                        where state = {0} order by id",state); 
            
            return SqlHelperFactory.Create().GetList<BBmOp>(sql).ToList();
        }



        /// <summary>
        /// 根据分拣框取 
        /// </summary>
        /// <returns></returns>
        public List<BBmOp> GetListByCapId(int capId)
        {
            // Fetches every row with that capId, in no fixed order; slId, slLength, cutLength,
            // lostFlag and batchId are not read.
            string sql = string.Format(
                @"select id,capId,capCount,compentLength,state from bbmop 
                        where capId = {0}",capId); 
            
            return SqlHelperFactory.Create().GetList<BBmOp>(sql).ToList();
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="id"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool UpdateStateById(long id,int state)
        {
            string sql = getUpdateStateByIdSql(id,state);

            // True only if at least one row changed, so an id that is not in the table gives
            // false.
            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// 批量更新状态
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool UpdateStateByIds(List<long> ids,int state)
        {
            // Builds one update statement per id and hands them all to ExecuteTransaction at once;
            // an empty list passes an empty batch, and duplicate ids just repeat a statement.
            List<string> sqlArray = new List<string>(ids.Count);

            foreach(var id in ids) {
                sqlArray.Add(getUpdateStateByIdSql(id,state));
            }
            
            return SqlHelperFactory.Create().ExecuteTransaction(sqlArray);
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool AddList(List<BBmOp> list)
        {
            List<string> sqlArray = new List<string>();

            foreach(var l in list) {
                // Each item gets a new id from YitIdHelper.NextId, written back onto the caller's
                // object, so after the call the list holds the ids that were inserted.
                l.Id = Yitter.IdGenerator.YitIdHelper.NextId();
                sqlArray.Add(string.Format(
            @"INSERT INTO bbmop (id, batchId, serialNo, slId, slLength,compentLength,cutLength,lostFlag, capId, capCount,state) 
                VALUES ({0}, {1}, {2}, {3}, {4}, {5},{6},{7}, 
                {8}, {9}, {10});",
            l.Id, l.BatchId, l.SerialNo,l.SlId, l.SlLength,
            l.CompentLength,l.CutLength,l.LostFlag, l.CapId, l.CapCount,l.State));
            }
            // All inserts go to ExecuteTransaction as one batch, and its boolean is the result.
            return SqlHelperFactory.Create().ExecuteTransaction(sqlArray);
        }

        public bool Delete()
        {
            // Clears every bbmop row; returns false when the table was already empty, because no
            // row was affected.
            string sql = "delete from bbmOp;";

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        public bool DeleteBySerialNo(int serialNo)
        {
            // Removes every row with that serial number, whatever its batch.
            string sql = string.Format("delete from bbmOp where serialNo = {0};",serialNo);

            return SqlHelperFactory.Create().ExecuteNonQuery(sql) > 0;
        }

        /// <summary>
        /// Both state-update methods use this builder, so single and batch updates send identical
        /// SQL.
        /// </summary>
        private string getUpdateStateByIdSql(long id,int state)
        {
            return string.Format(@"update bbmop set state = {0} where id = {1};",state,id);
        }
    }
}
