-- Employee procedures, called by EmployeeDataAccess.

CREATE PROCEDURE getEmployees()
    SELECT emp_id, CONCAT_WS(' ', f_name, l_name) AS emp_name, emp_type_id FROM employees WHERE in_use = 1 ORDER BY emp_name;

CREATE PROCEDURE GetEmployeeFilterList(p_filterText VARCHAR(100))
    SELECT e.*, t.emp_type FROM employees e JOIN employee_types t ON t.emp_type_id = e.emp_type_id
    WHERE CONCAT_WS(' ', e.nic, e.f_name, e.l_name, e.address, e.tp_no, e.e_mail, t.emp_type) LIKE CONCAT('%', p_filterText, '%')
    ORDER BY e.emp_id;

CREATE PROCEDURE getEmployeeList() CALL GetEmployeeFilterList('');

CREATE PROCEDURE GetEmployeeTypeList() SELECT * FROM employee_types ORDER BY emp_type_id;

DELIMITER //
CREATE PROCEDURE saveEmployee(p_emp_id INT, p_nic VARCHAR(20), p_f_name VARCHAR(100), p_l_name VARCHAR(100), p_emp_type_id INT,
    p_address VARCHAR(255), p_tp_no VARCHAR(20), p_e_mail VARCHAR(100), p_in_use INT)
IF p_emp_id = -1 THEN
    INSERT INTO employees (nic, f_name, l_name, emp_type_id, address, tp_no, e_mail, in_use)
    VALUES (p_nic, p_f_name, p_l_name, p_emp_type_id, p_address, p_tp_no, p_e_mail, p_in_use);
ELSE
    UPDATE employees SET nic = p_nic, f_name = p_f_name, l_name = p_l_name, emp_type_id = p_emp_type_id, address = p_address,
        tp_no = p_tp_no, e_mail = p_e_mail, in_use = p_in_use
    WHERE emp_id = p_emp_id;
END IF//
DELIMITER ;

CREATE PROCEDURE deleteEmployee(p_emp_id INT) DELETE FROM employees WHERE emp_id = p_emp_id;
