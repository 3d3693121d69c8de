/*
 * Holds the client's mail list, replaced as a whole by Load and merged by id through AddMail.
 * RemoveMail, LookMail and DealMail follow one pattern. Each checks locally that something
 * qualifies, either a single mail when id > 0 or mails of a type otherwise, with type 0 meaning
 * every type. It then sends one C2S_OpMailsRequest, and only on a successful reply applies the
 * same change to the local list and queues MailChange. Helper.IsCanDelete and Helper.IsNeedDeal
 * decide eligibility both before the request and when the change is applied.
 */
using System;
using System.Collections.Generic;
using Data;


namespace Hotfix
{
    public class MailSystem : GameSystem
    {
        List<Data.Mail> mails = new List<Data.Mail>();
        public int Count;

        /// <summary>
        /// On a missing reply or an error, the previous mails stay as they were and no event is
        /// queued.
        /// </summary>
        public override async System.Threading.Tasks.Task<bool> Load()
        {          
            C2S_GetMailsRequest req = new C2S_GetMailsRequest();
            var response = await ClientNetwork.Instance.Call(req, SessionType.Gate) as S2C_GetMailsResponse;
            if (response == null)
            {
                return false;
            }

            if (response.ErrorCode != ErrorCode.ERR_Success)
            {
                return false;
            }

            mails.Clear();
            mails.AddRange(response.Mails);
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.MailChange, 0, 0));
            return true;
        }


        /// <summary>
        /// Queues a single MailChange for the whole batch. A null or empty batch returns without
        /// one.
        /// </summary>
        public void AddMail(IList<MailInfo> mainInfos)
        {
            if (mainInfos == null || mainInfos.Count <= 0)
                return;

            foreach (var nfo in mainInfos)
            {
                AddMail(nfo);
            }
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.MailChange, 0, 0));
  
        }

        /// <summary>
        /// A mail that already exists keeps its Mail object, and with it its local State, and only
        /// its Info is replaced. No event is queued by this overload.
        /// </summary>
        public void AddMail(MailInfo mailInfo)
        {   
            var mail = FindById(mailInfo.Id);
            if (mail == null)
            {
                mail = new Data.Mail();
                mails.Add(mail);
            }
            mail.Info = mailInfo;
        }

        public int CanRemoveCount(MailType type)
        {
            int count = 0;
            foreach (var mail1 in mails)
            {
                var mail = mail1;
                // Comparing with 0 makes a type of 0 match every mail type.
                if (type == 0 || type == mail.Info.MailType)
                {
                    if (Helper.IsCanDelete(mail))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        public int NeedDealCount(MailType  type)
        {
            int count = 0;
            foreach (var mail1 in mails)
            {
                var mail = mail1;
                if (type == 0 ||type == mail.Info.MailType)
                {
                    if (Helper.IsNeedDeal(mail))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// For id &gt; 0, the mail must exist and be deletable. Otherwise the request carries only
        /// the type, and it is sent only if at least one mail of that type is deletable locally.
        /// </summary>
        public async void RemoveMail(long id,  MailType type)
        {         
            Data.Mail dst = null;          
            if (id > 0)
            {
                dst = FindById(id);
                if (dst == null || Helper.IsCanDelete(dst)== false)
                {
                    return;
                }
            }
            else if (CanRemoveCount(type) <= 0) //没有可删除对象
            {
                return;
            }


            C2S_OpMailsRequest req = new C2S_OpMailsRequest();
            req.Op = OpMailType.OmRemove;
            req.MType = type;
            if (id > 0)
            {
                req.Ids.Add(id);
            }
            var response = await ClientNetwork.Instance.Call(req, SessionType.Gate) as S2C_OpMailsResponse;
            if (response == null)
            {
                return;
            }
            if (response.ErrorCode != ErrorCode.ERR_Success)
            {
                return;
            }


            if (dst != null)
            {
                mails.Remove(dst);
            }
            else
            {
                // i advances only when nothing was removed, so the element shifted into slot i is
                // checked next. Example: with [A deletable, B deletable, C], A is removed at 0,
                // then B at 0, then C is kept and the loop ends.
                for (int i = 0; i < mails.Count; )
                {
                    dst = mails[i];
                    if (type == 0 || dst.Info.MailType == type)
                    {
                        if (Helper.IsCanDelete(dst))
                        {
                            mails.RemoveAt(i);
                            continue;
                        }
                    }

                    i++;
                }
             
            }
            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.MailChange, 0, 0));
        }

        /// <summary>
        /// For id &gt; 0, the mail must still be MailUnLook. In the bulk case the only check is
        /// that the list is not empty.
        /// </summary>
        public async void LookMail(long id, MailType type)
        {
            Data.Mail dst = null;
            if (id > 0)
            {
                dst = FindById(id);
                if (dst == null || dst.State != Data.MailState.MailUnLook)
                {
                    return;
                }
            }
            else if (mails.Count <= 0)
            {
                return;
            }
           
            C2S_OpMailsRequest req = new C2S_OpMailsRequest();
            req.Op = OpMailType.OmLook;
            req.MType = type;

            if (id > 0)
            {
                req.Ids.Add(id);
            }
            var response = await ClientNetwork.Instance.Call(req, SessionType.Gate) as S2C_OpMailsResponse;
            if (response == null)
            {
                return;
            }
            if (response.ErrorCode != ErrorCode.ERR_Success)
            {
                return;
            }

            if (dst == null)
            {
                // Only unread mails of the requested type, or of every type when type is 0, move
                // to MailLook.
                for (int i = 0; i < mails.Count; i++)
                {
                    dst = mails[i];
                    if (dst.State == MailState.MailUnLook)
                    {
                        if (type == 0 || dst.Info.MailType == type)
                        {
                            dst.State = Data.MailState.MailLook;
                        }
                    }
                }                     
            }
            else
            {
                dst.State = Data.MailState.MailLook;
            }

            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.MailChange, 0, 0));

        }


        /// <summary>
        /// For id &gt; 0, the mail must still need handling. In the bulk case at least one mail of
        /// the type must satisfy IsNeedDeal.
        /// </summary>
        public async void DealMail(long id, MailType type)
        {            
            Data.Mail dst = null;
            if (id > 0)
            {
                dst = FindById(id);
                if (dst == null || Helper.IsNeedDeal(dst) == false)
                {
                    return;
                }
            }
            else if (NeedDealCount(type) <= 0)
            {
                return;
            }


            C2S_OpMailsRequest req = new C2S_OpMailsRequest();
            req.Op = OpMailType.OmDeal;
            req.MType = type;

            if (id > 0)
            {
                req.Ids.Add(id);
            }
            var response = await ClientNetwork.Instance.Call(req, SessionType.Gate) as S2C_OpMailsResponse;
            if (response == null)
            {
                return;
            }
            if (response.ErrorCode != ErrorCode.ERR_Success)
            {
                return;
            }
            if (dst != null)
            {
                dst.State = Data.MailState.MailDeal;
            }
            else
            {
                foreach (var mail1 in mails)
                {
                    var mail = mail1;
                    // IsNeedDeal is applied again, so only mails that still qualify are marked
                    // MailDeal.
                    if ((type == 0 || mail.Info.MailType == type) && Helper.IsNeedDeal(mail))
                    {
                        mail.State = Data.MailState.MailDeal;
                    }
                }              
            }

            //领取奖励显示            
            if (response.Awards != null && response.Awards.Count > 0)
            {
                // The award panel opens only when the reply carries at least one award.
                UIManager.Instance.Show(FrameType.AwardPanel, new object[] { response.Awards });
            }

            EventDispatcher.Instance.DelayRun(new EventPackage(EventIdType.MailChange, 0, 0));
        }

        /// <summary>
        /// Here type 0 gets no special meaning; it is compared literally. Matches are appended to
        /// ls without clearing it.
        /// </summary>
        public void GetMails(Data.MailType mailType, List<Data.Mail> ls)
        {
            foreach (var item in mails)
            {
                if (item.Info.MailType == mailType)
                {
                    ls.Add(item);
                }
            }              
        }

        public Data.Mail FindById(long id)
        {
            // Returns the first mail whose Info.Id matches, or null.
            return mails.Find(x => x.Info.Id == id);
        }

    }
}
