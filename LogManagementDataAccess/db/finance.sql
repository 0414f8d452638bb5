-- Finance procedures, called by FinanceDataAccess.

CREATE VIEW finance_list AS
    SELECT f.*, v.v_no, c.fin_c_name, t.fin_ins_type_name FROM finances f
    JOIN vehicles v ON v.v_id = f.v_id
    JOIN finance_companies c ON c.fin_c_id = f.fin_c_id
    JOIN finance_installment_types t ON t.fin_ins_type_id = f.fin_ins_type_id;

CREATE PROCEDURE getVehicleFinanceFilterList(p_filterText VARCHAR(100))
    SELECT * FROM finance_list
    WHERE CONCAT_WS(' ', v_no, fin_c_name, fin_ins_type_name) LIKE CONCAT('%', p_filterText, '%') ORDER BY fin_id;

CREATE PROCEDURE getVehicleFinanceList() CALL getVehicleFinanceFilterList('');

CREATE PROCEDURE getFinanceCompanyList() SELECT * FROM finance_companies ORDER BY fin_c_id;

CREATE PROCEDURE getFinanceInstallmentTypeList() SELECT * FROM finance_installment_types ORDER BY fin_ins_type_id;

DELIMITER //
CREATE PROCEDURE finance_add_edit_sp(p_fin_id INT, p_v_id INT, p_fin_c_id INT, p_fin_ins_type_id INT, p_fin_start_date DATE,
    p_fin_end_date DATE, p_fin_due_date DATE, p_fin_amount DECIMAL(12, 2), p_fin_installment_amount DECIMAL(12, 2), p_fin_status INT, p_in_use INT)
IF p_fin_id = -1 THEN
    INSERT INTO finances (v_id, fin_c_id, fin_ins_type_id, fin_start_date, fin_end_date, fin_due_date, fin_amount, fin_installment_amount, fin_status, in_use)
    VALUES (p_v_id, p_fin_c_id, p_fin_ins_type_id, p_fin_start_date, p_fin_end_date, p_fin_due_date, p_fin_amount, p_fin_installment_amount, p_fin_status, p_in_use);
ELSE
    UPDATE finances SET v_id = p_v_id, fin_c_id = p_fin_c_id, fin_ins_type_id = p_fin_ins_type_id, fin_start_date = p_fin_start_date,
        fin_end_date = p_fin_end_date, fin_due_date = p_fin_due_date, fin_amount = p_fin_amount,
        fin_installment_amount = p_fin_installment_amount, fin_status = p_fin_status, in_use = p_in_use
    WHERE fin_id = p_fin_id;
END IF//

CREATE PROCEDURE deletefinanceSP(p_fin_id INT, OUT p_status INT)
BEGIN
    DELETE FROM finances WHERE fin_id = p_fin_id;
    SET p_status = ROW_COUNT();
END//
DELIMITER ;

CREATE PROCEDURE GetFinanceScheduleList() SELECT * FROM finance_list ORDER BY fin_due_date;

-- a vehicle, company or status of NULL or -1 means any; a NULL date leaves that end of the range open
CREATE PROCEDURE GetFinanceScheduleFilterList(p_v_id INT, p_fin_c_id INT, p_fin_start_date DATE, p_fin_end_date DATE, p_status INT)
    SELECT * FROM finance_list
    WHERE IFNULL(p_v_id, -1) IN (-1, v_id) AND IFNULL(p_fin_c_id, -1) IN (-1, fin_c_id) AND IFNULL(p_status, -1) IN (-1, fin_status)
        AND fin_due_date BETWEEN IFNULL(p_fin_start_date, fin_due_date) AND IFNULL(p_fin_end_date, fin_due_date)
    ORDER BY fin_due_date;

CREATE PROCEDURE updateScheduleSP(p_fin_id INT, p_fin_status INT) UPDATE finances SET fin_status = p_fin_status WHERE fin_id = p_fin_id;
