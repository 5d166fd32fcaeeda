-- Stored procedures of users, their permissions and logins, people, contacts, salespeople and
-- contact history.
DELIMITER //

CREATE OR REPLACE PROCEDURE up_USERS_Lies_GetFunctionsByUserID(IN p_userID VARCHAR(50))
BEGIN
  SELECT * FROM USER_LINE WHERE USER_ID = p_userID;
END //

DELIMITER ;
