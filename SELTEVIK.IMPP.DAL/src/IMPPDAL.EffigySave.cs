/*
 * Replaces the saved avatar record of one person. It first queues a delete of any row with the
 * same PersonJid, then queues an insert of the new values, both through AsynDBExcute. Run in that
 * order, the pair acts as an upsert that leaves one row for the person.
 */
using Utilities.Lib.DBModel.Model;
using IMPP.Model.ChatRecord;

namespace SELTEVIK.IMPP.DAL
{
    /// <summary>
    /// 交互数据库操作。
    /// </summary>
    public partial class IMPPDAL
    {
        /// <summary>
        /// 保存个人缩略图信息。
        /// </summary>
        /// <param name="effigy">个人缩略图实体。</param>
        public void SaveLocalEffigyInfo(CustomEffigyModel effigy)
        {
            // A null model or a null PersonJid is ignored with no error. An empty PersonJid is not
            // filtered and is still written.
            if (effigy == null || effigy.PersonJid == null)
            {
                return;
            }
            string personJid = effigy.PersonJid;
            string deleteSelect = @"delete from TD_CustomEffigy where PersonJid=@PersonJid";

            NDbParameterCollection deleteParameter = new NDbParameterCollection();
            deleteParameter.Add("@PersonJid", personJid);

            // Queued ahead of the insert below so that the old row for this PersonJid is removed
            // before the new one is added.
            AsynDBExcutePara deletePara = new AsynDBExcutePara(IMPPDBExcuteType.Insert, deleteSelect, deleteParameter);
            AsynDBExcute(deletePara);

            string insertSql = @"insert into TD_CustomEffigy(PersonJid,PersonName,PersonSex,HeadImageSize,LocalPath,ServerUpdateTime) values(@PersonJid,@PersonName,@PersonSex,@HeadImageSize,
                                        @LocalPath,@ServerUpdateTime)";

            NDbParameterCollection insertParameter = new NDbParameterCollection();
            // Every column is bound straight from the model, so null properties are passed as they
            // are.
            insertParameter.Add("@PersonJid", effigy.PersonJid);
            insertParameter.Add("@PersonName", effigy.PersonName);
            insertParameter.Add("@PersonSex", effigy.PersonSex);
            insertParameter.Add("@HeadImageSize", effigy.HeadImageSize);
            insertParameter.Add("@LocalPath", effigy.LocalPath);
            insertParameter.Add("@ServerUpdateTime", effigy.ServerUpdateTime);

            var insertPara = new AsynDBExcutePara(IMPPDBExcuteType.Insert, insertSql, insertParameter);
            AsynDBExcute(insertPara);
        }
    }
}
