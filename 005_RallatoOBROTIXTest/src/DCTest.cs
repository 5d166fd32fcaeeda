/*
 * Tests debit and credit memos and how they settle receivables. Memo builds an unsaved credit memo
 * whose company and invoice come from its own random id, and Receivable saves a receivable of 500
 * through Finance. The first test adds, edits, finds and deletes a memo; the second posts memos
 * against a receivable and checks the balances left, including that a posting which fails leaves
 * the receivable as it was.
 */
using System;
using System.Collections.Generic;
using RalroVo.Utility;
using Rallato.OBROTIX.BLL;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.Utility;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
    [TestFixture]
    public class DCTest
    {
        private DC dc = new DC();
        private Finance f = new Finance();

        /// <summary>A credit memo of the amount, not yet saved, of a new company.</summary>
        private DC_MEMOInfo Memo(double amount)
        {
            DC_MEMOInfo m = new DC_MEMOInfo();
            // One random number serves as memo id, invoice id and the digits of the company id, so
            // each memo gets its own company.
            m.DC_ID = int.Parse(RandomHelper.GetRandomInt(9));
            m.COMPANY_ID = "D" + m.DC_ID;
            m.SUB_ID = 1;
            m.INVOICE_ID = m.DC_ID;
            m.DC = "C";
            m.AMOUNT = m.BALANCE = amount;
            m.DC_DATE = m.UPDATE_DATE = DateTime.Today;
            // The default date marks a memo not yet completed; the first test reads it back
            // unchanged.
            m.COMPLETE_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
            return m;
        }

        /// <summary>A saved receivable of 500 left of 500.</summary>
        private AR_MASTERInfo Receivable()
        {
            AR_MASTERInfo ar = new AR_MASTERInfo();
            // The AR id and invoice id are the same generated number.
            ar.AR_ID = ar.INVOICE_ID = int.Parse(GenerateID.GenARID());
            ar.ORIGINAL_AMOUNT = ar.BALANCE = 500;
            ar.AR_DATE = ar.DUE_DATE = ar.UPDATE_DATE = DateTime.Today;
            ar.LAST_ACTIVE_DATE = ar.CLOSE_DATE = DateTime.Parse(SecurityHelper.DefaultDate);
            Assert.IsTrue(f.Add(ar));
            return ar;
        }

        [Test]
        public void AddEditSearchAndDeleteMemo()
        {
            DC_MEMOInfo m = Memo(80);
            string inv = m.INVOICE_ID.ToString(), day = DateTime.Today.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            Assert.IsTrue(dc.Add2(m));
            m.COMMENT = "returned";
            Assert.AreEqual(1, dc.Edit(m, m.DC_ID));
            DC_MEMOInfo got = dc.GetADC_Memo(m.DC_ID.ToString());
            Assert.AreEqual("returned", got.COMMENT);
            Assert.AreEqual(80, got.BALANCE);
            Assert.AreEqual(SecurityHelper.DefaultDate, got.COMPLETE_DATE.ToShortDateString());

            // The company id without its first two characters; the searches below still find the
            // memo with it, so they match on part of the id.
            string part = m.COMPANY_ID.Substring(2);
            Assert.AreEqual(1, dc.GetDCByInvoice(inv, part, "1").Tables[0].Rows.Count);
            Assert.AreEqual(1, dc.GetDCByInvoiceHasBalance("", m.COMPANY_ID, "").Tables[0].Rows.Count);
            Assert.AreEqual(1, dc.GetDCByConditions(part, "1", day, day, inv, inv).Tables[0].Rows.Count);
            // GetNotFinishCheckDC with and without filters both list the memo, whose completion
            // date is still the default.
            Assert.AreEqual(1, dc.GetNotFinishCheckDC(inv, m.COMPANY_ID, "1").Tables[0].Rows.Count);
            Assert.AreEqual(1, dc.GetNotFinishCheckDC().Tables[0].Select("DC_ID=" + m.DC_ID).Length);
            Assert.IsTrue(dc.Del(m.DC_ID));
            Assert.IsNull(dc.GetADC_Memo(m.DC_ID.ToString()));
        }

        [Test]
        public void MemosSettleReceivables()
        {
            // Two payments of 100 and 150 leave 250 of 500, also when both are posted from the
            // receivable as loaded once, before the first.
            AR_MASTERInfo ar = f.GetAnAR(Receivable().AR_ID);
            foreach (double paid in new double[] { 100, 150 })
            {
                ar.ThisTimePaid = paid;
                Assert.IsTrue(dc.Add(Memo(paid), new List<AR_MASTERInfo> { ar }));
            }
            Assert.AreEqual(250, f.GetAnAR(ar.AR_ID).BALANCE);

            DC_MEMOInfo m = Memo(300);
            Assert.IsTrue(dc.Add2(m));
            // Afterwards the receivable reads 200 of the 250 it had left.
            Assert.IsTrue(dc.CounteractDCAR(ar.AR_ID, m.DC_ID, 200, 250, 50));
            Assert.AreEqual(200, f.GetAnAR(ar.AR_ID).BALANCE);
            // The memo is loaded again so its balance after the previous call is used; posting
            // clears the receivable's 200 and leaves 50 on the memo, so the two calls take 250
            // from the 300 memo in all.
            Assert.IsTrue(dc.DCPostAR(new List<DC_MEMOInfo> { dc.GetADC_Memo(m.DC_ID.ToString()) }, f.GetAnAR(ar.AR_ID)));
            Assert.AreEqual(0, f.GetAnAR(ar.AR_ID).BALANCE);
            Assert.AreEqual(50, dc.GetADC_Memo(m.DC_ID.ToString()).BALANCE);

            // A posting that fails, here because the session has ended, is reported as false.
            IList<DC_MEMOInfo> memos = new List<DC_MEMOInfo> { dc.GetADC_Memo(m.DC_ID.ToString()) };
            AR_MASTERInfo other = f.GetAnAR(Receivable().AR_ID);
            // NewRequest replaces the session, so the posting that follows runs with no signed-in
            // user.
            TestSetup.NewRequest();
            try
            {
                Assert.IsFalse(dc.DCPostAR(memos, other));
            }
            finally
            {
                // Signs in again for the asserts and tests that follow, even when the assert
                // fails.
                TestSetup.SignIn();
            }
            // The unchanged 500 shows the failed posting applied no part of the memo.
            Assert.AreEqual(500, f.GetAnAR(other.AR_ID).BALANCE);
        }
    }
}
