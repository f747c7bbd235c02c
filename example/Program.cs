/*
 * Walks one batch through the repository layer, using the run mode from the first argument to
 * choose the database. It clears the batch table, then adds a batch with serialized content and
 * its bottom and top mould operations. It marks the batch begun and prints the unfinished counts.
 * It then finishes the operations, ends the batch and prints the counts again. Last, it archives
 * the batch into history and reports how many batches the history holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Common;
using Com.Welrivex.Db;

namespace Com.Welrivex.Db.Example
{
    /// <summary>
    /// 示例：一个批次从创建、加工到归档
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // Dev unless the first argument names another mode (Test or Prod).
            SysParam.SysRunModel = args.Length > 0 ? Enum.Parse<EmSysRunModel>(args[0], true) : EmSysRunModel.Dev;

            // The batch table holds one batch at a time (GetByCur); the last one is already in the history.
            DbManager.Batch.Delete();
            var batch = new Batch { ProductLength = 1200, ProductWidth = 600, ProductHeight = 40, ProductCount = 2,
                CreateTime = DateTime.Now.ToString() };
            batch.Content = batch.SerializeContent(new BatchContent { BBmLength = 1200, BBmWidth = 600, BBmHeight = 20, UseBBmFlag = 1 });
            // Add assigns batch.Id, which the operation lists below take as their BatchId, so the
            // batch must be stored first.
            DbManager.Batch.Add(batch);

            var bbmOps = new List<BBmOp> { new BBmOp { BatchId = batch.Id, SerialNo = 1, SlId = 1, SlLength = 600, CapId = 1 },
                new BBmOp { BatchId = batch.Id, SerialNo = 2, SlId = 2, SlLength = 600, CapId = 1 } };
            var tbmOps = new List<TBmOp> { new TBmOp { BatchId = batch.Id, SerialNo = 1, SlId = 1, SlLength = 1200 } };
            // AddList fills in each operation's Id, which the state updates further down collect
            // with Select.
            DbManager.BBmOp.AddList(bbmOps);
            DbManager.TBmOp.AddList(tbmOps);

            // UpdateBegin sets State to 1 and stamps BeginTime, so the first print shows 2 bottom
            // and 1 top mould operations unfinished.
            DbManager.Batch.UpdateBegin(batch.Id);
            var cur = DbManager.Batch.GetByCur();
            var content = cur.GetContnet();
            Console.WriteLine("batch {0}: state {1}, begun {2}, bottom mould {3}x{4}x{5}", cur.Id, cur.State, cur.BeginTime,
                content.BBmLength, content.BBmWidth, content.BBmHeight);
            printCounts();

            // State 5 finishes a bottom mould operation and state 2 a top one, since
            // GetNotFinishCount counts rows below those, so the second print shows 0 and 0.
            DbManager.BBmOp.UpdateStateByIds(bbmOps.Select(x => x.Id).ToList(), 5);
            DbManager.TBmOp.UpdateStateByIds(tbmOps.Select(x => x.Id).ToList(), 2);
            DbManager.Batch.UpdateEnd(batch.Id);
            printCounts();

            // DeleteHis copies the current batch and its operations into history only once and
            // trims the history to its 70 newest batches.
            DbManager.His.DeleteHis();
            Console.WriteLine("history holds {0} batches", DbManager.His.GetIdListByAll().Count);
        }

        private static void printCounts()
        {
            Console.WriteLine("not finished: bottom mould {0}, top mould {1}",
                DbManager.BBmOp.GetNotFinishCount(), DbManager.TBmOp.GetNotFinishCount());
        }
    }
}
