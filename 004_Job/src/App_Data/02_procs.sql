-- Stored procedures that the DAO code calls through SqlHelper.RunProcedure.
SET NAMES utf8mb4;

DELIMITER //

-- One page of "SELECT strFields FROM strTableName WHERE strWhere ORDER BY strOrderBy".
-- strWhere and strOrderBy come without their keywords; an empty one means no filter / no order,
-- and a filter that starts with "and" is taken as "1=1 and ...". CurrentPage is 1-based (below 1
-- means 1); a PageSize below 1 means 10. RecordCount is the number of matching rows and
-- PageCount the number of pages (0 when nothing matches).
CREATE PROCEDURE proc_DataPagination(
  IN strFields TEXT, IN strTableName TEXT, IN strWhere TEXT, IN strOrderBy TEXT,
  IN PageSize INT, IN CurrentPage INT, OUT PageCount INT, OUT RecordCount INT)
BEGIN
  DECLARE w TEXT DEFAULT TRIM(IFNULL(strWhere, ''));
  DECLARE o TEXT DEFAULT TRIM(IFNULL(strOrderBy, ''));
  DECLARE f TEXT DEFAULT TRIM(IFNULL(strFields, ''));
  DECLARE ps INT DEFAULT IFNULL(PageSize, 0);
  DECLARE cp INT DEFAULT IFNULL(CurrentPage, 1);
  IF ps < 1 THEN SET ps = 10; END IF;
  IF cp < 1 THEN SET cp = 1; END IF;
  IF f = '' THEN SET f = '*'; END IF;
  IF w REGEXP '^[Aa][Nn][Dd][[:space:](]' THEN SET w = CONCAT('1=1 ', w); END IF;
  IF w <> '' THEN SET w = CONCAT(' WHERE ', w); END IF;
  IF o <> '' THEN SET o = CONCAT(' ORDER BY ', o); END IF;

  SET @dp_rc = 0;
  SET @dp_sql = CONCAT('SELECT COUNT(*) INTO @dp_rc FROM ', strTableName, w);
  PREPARE dp_stmt FROM @dp_sql;
  EXECUTE dp_stmt;
  DEALLOCATE PREPARE dp_stmt;
  SET RecordCount = @dp_rc;
  SET PageCount = CEILING(@dp_rc / ps);

  SET @dp_sql = CONCAT('SELECT ', f, ' FROM ', strTableName, w, o,
                       ' LIMIT ', (cp - 1) * ps, ', ', ps);
  PREPARE dp_stmt FROM @dp_sql;
  EXECUTE dp_stmt;
  DEALLOCATE PREPARE dp_stmt;
END //

-- Featured companies with their jobs, one row per (company, job): the first inttop approved
-- (Status=1) recommended (com_TJ=1) companies that have a job not paused (IsLock<>2), newest
-- recommendation first, each with all such jobs, newest first, and the company logo from
-- zp_Photo (NULL when there is none). inttop counts companies: the callers group the rows by
-- company.
CREATE PROCEDURE proRecommendIndexComJob(IN inttop INT)
BEGIN
  DECLARE n INT DEFAULT GREATEST(IFNULL(inttop, 0), 0);
  SELECT c.com_ID, c.com_Name, r.rel_ID, r.rel_Name,
         (SELECT p.p_UserPhotoPath FROM zp_Photo p WHERE p.user_ID = c.user_ID
           ORDER BY p.p_ID DESC LIMIT 1) AS P_UserPhotoPath
  FROM (SELECT c0.com_ID, c0.com_Name, c0.user_ID, c0.com_TJDate
        FROM zp_Company c0
        WHERE c0.Status = 1 AND c0.com_TJ = 1
          AND EXISTS (SELECT 1 FROM zp_ReleaseJob r0 WHERE r0.user_ID = c0.user_ID AND r0.IsLock <> 2)
        ORDER BY c0.com_TJDate DESC, c0.com_ID DESC
        LIMIT n) c
  INNER JOIN zp_ReleaseJob r ON r.user_ID = c.user_ID AND r.IsLock <> 2
  ORDER BY c.com_TJDate DESC, c.com_ID DESC, r.rel_EditTime DESC, r.rel_ID DESC;
END //

-- Companies of trade trid (or of its sub-trades) with their jobs, one row per (company, job):
-- the first inttop approved companies that have a job not paused, ordered by their newest job
-- (rel_EditTime), each with all such jobs, newest first. inttop counts companies.
CREATE PROCEDURE prTradeComJob(IN trid INT, IN inttop INT)
BEGIN
  DECLARE n INT DEFAULT GREATEST(IFNULL(inttop, 0), 0);
  SELECT c.com_ID, r.rel_ID, c.com_Name, r.rel_Name
  FROM (SELECT c0.com_ID, c0.com_Name, c0.user_ID, MAX(r0.rel_EditTime) AS lastEdit
        FROM zp_Company c0
        INNER JOIN zp_ReleaseJob r0 ON r0.user_ID = c0.user_ID AND r0.IsLock <> 2
        WHERE c0.Status = 1
          AND (c0.trade_ID = trid
               OR c0.trade_ID IN (SELECT t.trade_ID FROM zp_Trade t WHERE t.ParentID = trid AND t.ParentID <> 0))
        GROUP BY c0.com_ID, c0.com_Name, c0.user_ID
        ORDER BY lastEdit DESC, c0.com_ID DESC
        LIMIT n) c
  INNER JOIN zp_ReleaseJob r ON r.user_ID = c.user_ID AND r.IsLock <> 2
  ORDER BY c.lastEdit DESC, c.com_ID DESC, r.rel_EditTime DESC, r.rel_ID DESC;
END //

DELIMITER ;
