-- Report procedures, called by ReportDataAccess. A vehicle of -1, and a root or status of NULL or -1, mean any.

CREATE PROCEDURE OperationDailyReportData(p_status INT, p_v_id INT, p_v_root_id INT, p_from_date DATE, p_to_date DATE)
    SELECT logsheet_no AS id, v_no, root_name AS root, log_date, income AS total_income, expenses AS total_expenses,
        income - expenses AS total_profit
    FROM logsheet_list
    WHERE IFNULL(p_status, -1) IN (-1, isApprove) AND p_v_id IN (-1, vehicleId) AND IFNULL(p_v_root_id, -1) IN (-1, rootId)
        AND DATE(log_date) BETWEEN p_from_date AND p_to_date
    ORDER BY log_date, logsheet_no;
