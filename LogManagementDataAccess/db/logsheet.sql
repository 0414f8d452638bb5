-- Log sheet and dashboard procedures, called by LogManageDataAccess and RootDataAccess.

CREATE PROCEDURE getVehicalRoots() SELECT * FROM vehicle_roots ORDER BY v_root_id;

CREATE VIEW logsheet_list AS
    SELECT l.*, v.v_no, CONCAT_WS(' ', d.f_name, d.l_name) AS driver_name, CONCAT_WS(' ', c.f_name, c.l_name) AS conductor_name,
        r.v_root_name AS root_name, l.rootUpAmount + l.rootDownAmount AS income,
        l.fuelCost + l.driverCost + l.conductorCost + l.dailyCost + l.policeCost + l.otherCost AS expenses
    FROM log_sheets l
    JOIN vehicles v ON v.v_id = l.vehicleId
    JOIN employees d ON d.emp_id = l.driverId
    JOIN employees c ON c.emp_id = l.conductorId
    JOIN vehicle_roots r ON r.v_root_id = l.rootId;

DELIMITER //
CREATE PROCEDURE SaveLogSheetData(p_logsheet_no INT, p_vehicleId INT, p_driverId INT, p_conductorId INT, p_rootId INT,
    p_root_up_text VARCHAR(255), p_root_up_time VARCHAR(20), p_rootUpAmount DECIMAL(12, 2),
    p_root_down_text VARCHAR(255), p_root_down_time VARCHAR(20), p_rootDownAmount DECIMAL(12, 2),
    p_fuelCost DECIMAL(12, 2), p_fuelQty DECIMAL(12, 2), p_driverCost DECIMAL(12, 2), p_conductorCost DECIMAL(12, 2),
    p_dailyCost DECIMAL(12, 2), p_policeCost DECIMAL(12, 2), p_otherCost DECIMAL(12, 2), p_comments VARCHAR(500), p_user_id INT,
    p_isAdd INT, p_isApprove INT, p_deny_reason VARCHAR(500), p_root_status INT, p_filter_date DATETIME, OUT p_retValue INT)
BEGIN
    IF p_isAdd = 1 THEN
        INSERT INTO log_sheets (vehicleId, driverId, conductorId, rootId, root_up_text, root_up_time, rootUpAmount,
            root_down_text, root_down_time, rootDownAmount, fuelCost, fuelQty, driverCost, conductorCost, dailyCost, policeCost,
            otherCost, comments, user_id, isApprove, deny_reason, root_status, log_date)
        VALUES (p_vehicleId, p_driverId, p_conductorId, p_rootId, p_root_up_text, p_root_up_time, p_rootUpAmount,
            p_root_down_text, p_root_down_time, p_rootDownAmount, p_fuelCost, p_fuelQty, p_driverCost, p_conductorCost, p_dailyCost,
            p_policeCost, p_otherCost, p_comments, p_user_id, p_isApprove, p_deny_reason, p_root_status, p_filter_date);
    ELSE
        UPDATE log_sheets SET vehicleId = p_vehicleId, driverId = p_driverId, conductorId = p_conductorId, rootId = p_rootId,
            root_up_text = p_root_up_text, root_up_time = p_root_up_time, rootUpAmount = p_rootUpAmount,
            root_down_text = p_root_down_text, root_down_time = p_root_down_time, rootDownAmount = p_rootDownAmount,
            fuelCost = p_fuelCost, fuelQty = p_fuelQty, driverCost = p_driverCost, conductorCost = p_conductorCost,
            dailyCost = p_dailyCost, policeCost = p_policeCost, otherCost = p_otherCost, comments = p_comments, user_id = p_user_id,
            isApprove = p_isApprove, deny_reason = p_deny_reason, root_status = p_root_status, log_date = p_filter_date
        WHERE logsheet_no = p_logsheet_no;
    END IF;
    SET p_retValue = ROW_COUNT();
END//

-- p_isApprove: 1 approves, 2 denies with the reason
CREATE PROCEDURE DashSaveStatusOfLogsheet(p_logsheet_no INT, p_isApprove INT, p_deny_reason VARCHAR(500), OUT p_retValue INT)
BEGIN
    UPDATE log_sheets SET isApprove = p_isApprove, deny_reason = p_deny_reason WHERE logsheet_no = p_logsheet_no;
    SET p_retValue = ROW_COUNT();
END//

CREATE PROCEDURE DeleteLogSheetData(p_logsheet_id INT, OUT p_retValue INT)
BEGIN
    DELETE FROM log_sheets WHERE logsheet_no = p_logsheet_id;
    SET p_retValue = ROW_COUNT();
END//
DELIMITER ;

CREATE PROCEDURE GetLogSheetDataFilterList(p_filterText VARCHAR(100), p_user_id INT)
    SELECT * FROM logsheet_list
    WHERE user_id = p_user_id
        AND CONCAT_WS(' ', v_no, driver_name, conductor_name, root_name, root_up_text, root_down_text, comments, deny_reason)
            LIKE CONCAT('%', IFNULL(p_filterText, ''), '%')
    ORDER BY log_date DESC, logsheet_no DESC;

CREATE PROCEDURE GetLogSheetDataList(p_user_id INT) CALL GetLogSheetDataFilterList('', p_user_id);

CREATE PROCEDURE GetDashBoardSummaryData(p_from_date DATE, p_to_date DATE)
    SELECT IFNULL(SUM(income), 0) AS total_income, IFNULL(SUM(expenses), 0) AS total_expenses,
        IFNULL(SUM(income - expenses), 0) AS total_profit, COUNT(*) AS logsheet_count
    FROM logsheet_list WHERE DATE(log_date) BETWEEN p_from_date AND p_to_date;

CREATE PROCEDURE GetDashOpenLogSheetList(p_from_date DATE, p_to_date DATE)
    SELECT * FROM logsheet_list WHERE isApprove = 0 AND DATE(log_date) BETWEEN p_from_date AND p_to_date ORDER BY log_date;
