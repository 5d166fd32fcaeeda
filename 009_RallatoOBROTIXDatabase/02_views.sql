-- Views the code reads. view_EXPO_ORDER (Finance.cs Expo): each EXPO row with the number of orders
-- taken at it (EXPO_ORDER) and their total pieces (EXPO_QUATITY, spelled as the code reads it).
CREATE VIEW view_EXPO_ORDER AS
SELECT e.*,
  (SELECT COUNT(*) FROM ORDERS o WHERE o.EXPO_ID = e.EXPO_ID) AS EXPO_ORDER,
  (SELECT COALESCE(SUM(o.QUANTITY), 0) FROM ORDERS o WHERE o.EXPO_ID = e.EXPO_ID) AS EXPO_QUATITY
FROM EXPO e;

-- V_WorkAndLine (read by up_V_WorkAndLine_GetWorkOrderIDByOrderAndLine): the work tickets that
-- hold each order line.
CREATE VIEW V_WorkAndLine AS
SELECT w.WORK_ORDER_ID, w.ORDER_ID, l.ORDER_LINE_ID
FROM WORK_ORDER w JOIN WORK_ORDER_LINE l ON l.WORK_ORDER_ID = w.WORK_ORDER_ID;
