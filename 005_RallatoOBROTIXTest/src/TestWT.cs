/*
 * Checks how many work orders WorkTickets.GenerateWorkOrder2 builds from a list of order lines.
 * Each case fills olIList with a few lines, calls the method with an empty order and a fresh work
 * order, and asserts only the number of work orders returned. Each line sets counts for some sizes
 * and a QUANTITY equal to their sum. The same line objects are reused across cases, and the list
 * is cleared and refilled between calls.
 */
using System;
using System.Collections.Generic;
using Rallato.OBROTIX.Model;
using Rallato.OBROTIX.BLL;
using NUnit.Framework;

namespace Rallato.OBROTIX.Test
{
     [TestFixture]
    public class TestWT
    {
        private ORDER_LINEInfo olInfo;
        /// <summary>
        /// Recreated by Init before every test.
        /// </summary>
        private WorkTickets w;
        [SetUp]
        public void Init()
        {
            olInfo = new ORDER_LINEInfo(1, 1, "sku", 63, 64, 65, 66, 67, 70, 71, 72, 73, 74, 75, 76, 100, 101, 102, 103, "", "", "", 1242, 0d, 0d, 0d, 0d, "", 0, DateTime.Today);
            w = new WorkTickets();
        }
        [Test]
        public void TestGenerateWorkOrder2()
        {
            IList<ORDER_LINEInfo> olIList = new List<ORDER_LINEInfo>();
            // 22 + 34 + 4 = 60, the QUANTITY set below; every line that follows keeps QUANTITY
            // equal to the sum of its sizes.
            ORDER_LINEInfo ol63=new ORDER_LINEInfo();
            ol63.SIZE63=22;
            ol63.SIZE64 = 34;
            ol63.SIZE65 = 4;
            ol63.QUANTITY = 60;
           
            ORDER_LINEInfo ol631 = new ORDER_LINEInfo();
            ol631.SIZE63 = 34;
            ol631.SIZE64 = 2;
            ol631.QUANTITY = 36;

            ORDER_LINEInfo ol632 = new ORDER_LINEInfo();
            ol632.SIZE63 = 34;
            ol632.SIZE64 = 3;
            ol632.QUANTITY = 37;

            ORDER_LINEInfo ol64 = new ORDER_LINEInfo();
            ol64.SIZE63 = 1;
            ol64.SIZE64 = 1;
            ol64.SIZE65 = 3;
            ol64.QUANTITY = 5;

            ORDER_LINEInfo ol65 = new ORDER_LINEInfo();
            ol65.SIZE63 = 1;
            ol65.SIZE64 = 1;
            ol65.SIZE65 = 1;
            ol65.QUANTITY = 3;

            ORDER_LINEInfo ol66 = new ORDER_LINEInfo();
            ol66.SIZE63 = 1;
            ol66.SIZE64 = 1;
            ol66.QUANTITY = 2;

            ORDER_LINEInfo ol661 = new ORDER_LINEInfo();
            ol661.SIZE63 = 1;
            ol661.SIZE64 = 1;
            ol661.QUANTITY = 2;

            ORDER_LINEInfo ol67 = new ORDER_LINEInfo();
            ol67.SIZE63 = 1;
            ol67.SIZE64 = 1;
            ol67.SIZE65 = 4;
            ol67.QUANTITY = 6;

            ORDER_LINEInfo ol671 = new ORDER_LINEInfo();
            ol671.SIZE63 = 1;
            ol671.SIZE64 = 1;
            ol671.SIZE65 = 1;
            ol671.QUANTITY = 3;

            ORDER_LINEInfo ol70 = new ORDER_LINEInfo();
            ol70.SIZE63 = 1;
            ol70.QUANTITY = 1;

            ORDER_LINEInfo ol71 = new ORDER_LINEInfo();
            ol71.SIZE63 = 1;
            ol71.QUANTITY = 1;

            ORDER_LINEInfo ol72 = new ORDER_LINEInfo();
            ol72.SIZE63 = 1;
            ol72.QUANTITY = 1;

            ORDER_LINEInfo ol73 = new ORDER_LINEInfo();
            ol73.SIZE63 = 1;
            ol73.QUANTITY = 1;

            ORDER_LINEInfo ol74 = new ORDER_LINEInfo();
            ol74.SIZE63 = 1;
            ol74.QUANTITY = 1;

            ORDER_LINEInfo ol75 = new ORDER_LINEInfo();
            ol75.SIZE63 = 1;
            ol75.QUANTITY = 1;

            ORDER_LINEInfo ol76 = new ORDER_LINEInfo();
            ol76.SIZE63 = 1;
            ol76.QUANTITY = 1;

            ORDERSInfo oInfo = new ORDERSInfo();


            // Case one: 37 + 60 = 97 pieces over two lines gives nine work orders.
            olIList.Add(ol632);
            olIList.Add(ol63);
            IList<WORK_ORDERInfo> workOrders = new List<WORK_ORDERInfo>();
            workOrders = w.GenerateWorkOrder2(olIList, oInfo, new WORK_ORDERInfo());
            Assert.AreEqual(9, workOrders.Count);

            olIList.Clear();
            // Changing only the second size of the first line from 3 to 2 (96 pieces) gives eight
            // work orders instead of nine.
            olIList.Add(ol631);
            olIList.Add(ol63);
            workOrders.Clear();
            workOrders = w.GenerateWorkOrder2(olIList, oInfo, new WORK_ORDERInfo());
            Assert.AreEqual(8, workOrders.Count);


            olIList.Clear();
            // 5 + 3 = 8 pieces in sizes 63 to 65 fit into one work order.
            olIList.Add(ol64);
            olIList.Add(ol65);
            workOrders.Clear();
            workOrders = w.GenerateWorkOrder2(olIList, oInfo, new WORK_ORDERInfo());
            Assert.AreEqual(1, workOrders.Count);

            olIList.Clear();
            // Two lines of 2 pieces each, in sizes 63 and 64 only, give one work order.
            olIList.Add(ol66);
            olIList.Add(ol661);
            workOrders.Clear();
            workOrders = w.GenerateWorkOrder2(olIList, oInfo, new WORK_ORDERInfo());
            Assert.AreEqual(1, workOrders.Count);

            olIList.Clear();
            // 6 + 3 = 9 pieces give one work order.
            olIList.Add(ol67);
            olIList.Add(ol671);
            workOrders.Clear();
            workOrders = w.GenerateWorkOrder2(olIList, oInfo, new WORK_ORDERInfo());
            Assert.AreEqual(1, workOrders.Count);

            olIList.Clear();
            // Six lines of one size-63 piece each give one work order.
            olIList.Add(ol70);
            olIList.Add(ol71);
            olIList.Add(ol72);
            olIList.Add(ol73);
            olIList.Add(ol74);
            olIList.Add(ol75);
            workOrders.Clear();
            workOrders = w.GenerateWorkOrder2(olIList, oInfo, new WORK_ORDERInfo());
            Assert.AreEqual(1, workOrders.Count);

            olIList.Clear();
            // Adding a seventh one-piece line gives two work orders, while two lines holding 9
            // pieces gave one, so the count does not follow from the total quantity alone.
            olIList.Add(ol70);
            olIList.Add(ol71);
            olIList.Add(ol72);
            olIList.Add(ol73);
            olIList.Add(ol74);
            olIList.Add(ol75);
            olIList.Add(ol76);
            workOrders.Clear();
            workOrders = w.GenerateWorkOrder2(olIList, oInfo, new WORK_ORDERInfo());
            Assert.AreEqual(2, workOrders.Count);
        }
    }
}
