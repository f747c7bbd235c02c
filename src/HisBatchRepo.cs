/*
 * Archives the live batch, bbmop and tbmop tables into his_batch, his_bbmop and his_tbmop,
 * trimming older history and replacing any archived copy of a live batch before the new copy.
 */
using System.Collections.Generic;
using System.Linq;

namespace Com.Welrivex.Db
{
    public class HisBatchRepo
    {

        /// <summary>
        /// 删除历史批次数据
        /// </summary>
        public void DeleteHis()
        { 
            // Keeps the 70 highest history ids and marks the rest for deletion, so with 75
            // archived ids the 5 lowest are removed.
            var historyIdList = GetIdListByAll().Select(x=>x.Id).OrderByDescending(x=>x).Skip(70).ToList();
            // Ids of live batches are also deleted from history first, so the copy below does not
            // meet an older archived row with the same id.
            var curBatchIdList = DbManager.Batch.GetByList().Select(x=>x.Id);
            historyIdList.AddRange(curBatchIdList);

            // Each id is deleted in its own transaction, together with its archived op rows.
            foreach(var id in historyIdList) {
                Delete(id);
            }

            // AddList uses SELECT *, so each his_ table must have the same columns in the same
            // order as its live table.
            AddList();
        }

          /// <summary>
        /// 获取历史全部批次id
        /// </summary>
        /// <returns></returns>
        public List<Batch> GetIdListByAll()
        {
            // Only id is selected, so the returned Batch objects carry nothing else.
            string sql = "select id from his_batch";
            return SqlHelperFactory.Create().GetList<Batch>(sql).ToList();
        }
        public bool Delete(long id)
        {
            List<string> sqlArray = new List<string>();
            sqlArray.Add(string.Format("delete from his_batch where id = {0};",id));
            sqlArray.Add(string.Format("delete from his_bbmop where batchId = {0};",id));
            sqlArray.Add(string.Format("delete from his_tbmop where batchId = {0};",id));
            
            return SqlHelperFactory.Create().ExecuteTransaction(sqlArray);
        }

        public bool AddList()
        {
            List<string> sqlArray = new List<string>();
            sqlArray.Add("INSERT INTO his_batch SELECT * FROM batch ;");
            sqlArray.Add("INSERT INTO his_bbmop SELECT * FROM bbmop ;");
            sqlArray.Add("INSERT INTO his_tbmop SELECT * FROM tbmop ;");
            
            return SqlHelperFactory.Create().ExecuteTransaction(sqlArray);
        }
    }
}
