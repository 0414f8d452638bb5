-- Insurance procedures, called by InsuranceDataAccess.

CREATE VIEW insurance_list AS
    SELECT i.*, v.v_no, c.ins_c_name, t.ins_type_name FROM insurances i
    JOIN vehicles v ON v.v_id = i.v_id
    JOIN insurance_companies c ON c.ins_c_id = i.ins_c_id
    JOIN insurance_types t ON t.ins_type_id = i.ins_type_id;

CREATE PROCEDURE GetInsurancerFilterList(p_filterText VARCHAR(100))
    SELECT * FROM insurance_list
    WHERE CONCAT_WS(' ', v_no, ins_c_name, ins_type_name, ins_policy_no) LIKE CONCAT('%', p_filterText, '%') ORDER BY ins_id;

CREATE PROCEDURE getVehicleInsuranceList() CALL GetInsurancerFilterList('');

-- the insurances that expire between the two dates, for the dashboard
CREATE PROCEDURE getVehicleInsuranceListForDash(p_fromdate DATE, p_todate DATE)
    SELECT * FROM insurance_list WHERE ins_to_date BETWEEN p_fromdate AND p_todate ORDER BY ins_to_date;

CREATE PROCEDURE getInsuranceCompanyList() SELECT * FROM insurance_companies ORDER BY ins_c_id;

CREATE PROCEDURE getInsuranceTypeList() SELECT * FROM insurance_types ORDER BY ins_type_id;

DELIMITER //
CREATE PROCEDURE insurance_add_edit_sp(p_ins_id INT, p_v_id INT, p_ins_c_id INT, p_ins_type_id INT, p_ins_policy_no VARCHAR(50),
    p_ins_from_date DATE, p_ins_to_date DATE, p_ins_amount DECIMAL(12, 2), p_ins_status INT, p_in_use INT)
IF p_ins_id = -1 THEN
    INSERT INTO insurances (v_id, ins_c_id, ins_type_id, ins_policy_no, ins_from_date, ins_to_date, ins_amount, ins_status, in_use)
    VALUES (p_v_id, p_ins_c_id, p_ins_type_id, p_ins_policy_no, p_ins_from_date, p_ins_to_date, p_ins_amount, p_ins_status, p_in_use);
ELSE
    UPDATE insurances SET v_id = p_v_id, ins_c_id = p_ins_c_id, ins_type_id = p_ins_type_id, ins_policy_no = p_ins_policy_no,
        ins_from_date = p_ins_from_date, ins_to_date = p_ins_to_date, ins_amount = p_ins_amount, ins_status = p_ins_status, in_use = p_in_use
    WHERE ins_id = p_ins_id;
END IF//
DELIMITER ;

CREATE PROCEDURE deleteInsuranceSP(p_ins_id INT) DELETE FROM insurances WHERE ins_id = p_ins_id;

CREATE PROCEDURE updateInsuranceSP(p_ins_id INT, p_ins_status INT) UPDATE insurances SET ins_status = p_ins_status WHERE ins_id = p_ins_id;
