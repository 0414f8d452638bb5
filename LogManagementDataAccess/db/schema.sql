-- Tables of the log management system, and the lookup rows that no endpoint adds.

CREATE TABLE employee_types (
    emp_type_id INT AUTO_INCREMENT PRIMARY KEY,
    emp_type VARCHAR(50) NOT NULL
);

CREATE TABLE employees (
    emp_id INT AUTO_INCREMENT PRIMARY KEY,
    nic VARCHAR(20),
    f_name VARCHAR(100),
    l_name VARCHAR(100),
    emp_type_id INT NOT NULL REFERENCES employee_types (emp_type_id),
    address VARCHAR(255),
    tp_no VARCHAR(20),
    e_mail VARCHAR(100),
    in_use INT NOT NULL DEFAULT 1
);

CREATE TABLE vehicles (
    v_id INT AUTO_INCREMENT PRIMARY KEY,
    v_no VARCHAR(20),
    v_type_id INT NOT NULL,
    v_model_id INT NOT NULL,
    in_use INT NOT NULL DEFAULT 1
);

CREATE TABLE vehicle_roots (
    v_root_id INT AUTO_INCREMENT PRIMARY KEY,
    v_root_name VARCHAR(100) NOT NULL
);

CREATE TABLE users (
    user_id INT AUTO_INCREMENT PRIMARY KEY,
    user_name VARCHAR(50) NOT NULL UNIQUE,
    user_password VARCHAR(255),
    emp_id INT NOT NULL REFERENCES employees (emp_id),
    is_active INT NOT NULL DEFAULT 1,
    e_access INT, u_access INT, v_access INT, rot_access INT, lg_access INT, lm_access INT, r_access INT,
    log_user_id INT
);

-- isApprove: 0 waiting for approval, 1 approved, 2 denied.
CREATE TABLE log_sheets (
    logsheet_no INT AUTO_INCREMENT PRIMARY KEY,
    vehicleId INT NOT NULL REFERENCES vehicles (v_id),
    driverId INT NOT NULL REFERENCES employees (emp_id),
    conductorId INT NOT NULL REFERENCES employees (emp_id),
    rootId INT NOT NULL REFERENCES vehicle_roots (v_root_id),
    root_up_text VARCHAR(255), root_up_time VARCHAR(20), rootUpAmount DECIMAL(12, 2) NOT NULL DEFAULT 0,
    root_down_text VARCHAR(255), root_down_time VARCHAR(20), rootDownAmount DECIMAL(12, 2) NOT NULL DEFAULT 0,
    fuelCost DECIMAL(12, 2) NOT NULL DEFAULT 0,
    fuelQty DECIMAL(12, 2) NOT NULL DEFAULT 0,
    driverCost DECIMAL(12, 2) NOT NULL DEFAULT 0,
    conductorCost DECIMAL(12, 2) NOT NULL DEFAULT 0,
    dailyCost DECIMAL(12, 2) NOT NULL DEFAULT 0,
    policeCost DECIMAL(12, 2) NOT NULL DEFAULT 0,
    otherCost DECIMAL(12, 2) NOT NULL DEFAULT 0,
    comments VARCHAR(500),
    user_id INT NOT NULL REFERENCES users (user_id),
    isApprove INT NOT NULL DEFAULT 0,
    deny_reason VARCHAR(500),
    root_status INT NOT NULL DEFAULT 0,
    log_date DATETIME
);

CREATE TABLE insurance_companies (
    ins_c_id INT AUTO_INCREMENT PRIMARY KEY,
    ins_c_name VARCHAR(100) NOT NULL
);

CREATE TABLE insurance_types (
    ins_type_id INT AUTO_INCREMENT PRIMARY KEY,
    ins_type_name VARCHAR(100) NOT NULL
);

CREATE TABLE insurances (
    ins_id INT AUTO_INCREMENT PRIMARY KEY,
    v_id INT NOT NULL REFERENCES vehicles (v_id),
    ins_c_id INT NOT NULL REFERENCES insurance_companies (ins_c_id),
    ins_type_id INT NOT NULL REFERENCES insurance_types (ins_type_id),
    ins_policy_no VARCHAR(50),
    ins_from_date DATE,
    ins_to_date DATE,
    ins_amount DECIMAL(12, 2),
    ins_status INT,
    in_use INT
);

CREATE TABLE finance_companies (
    fin_c_id INT AUTO_INCREMENT PRIMARY KEY,
    fin_c_name VARCHAR(100) NOT NULL
);

CREATE TABLE finance_installment_types (
    fin_ins_type_id INT AUTO_INCREMENT PRIMARY KEY,
    fin_ins_type_name VARCHAR(100) NOT NULL
);

-- fin_status: 0 unpaid, 1 paid.
CREATE TABLE finances (
    fin_id INT AUTO_INCREMENT PRIMARY KEY,
    v_id INT NOT NULL REFERENCES vehicles (v_id),
    fin_c_id INT NOT NULL REFERENCES finance_companies (fin_c_id),
    fin_ins_type_id INT NOT NULL REFERENCES finance_installment_types (fin_ins_type_id),
    fin_start_date DATE,
    fin_end_date DATE,
    fin_due_date DATE,
    fin_amount DECIMAL(12, 2),
    fin_installment_amount DECIMAL(12, 2),
    fin_status INT,
    in_use INT
);

INSERT INTO employee_types (emp_type) VALUES ('Driver'), ('Conductor'), ('Manager');
INSERT INTO vehicle_roots (v_root_name) VALUES ('Colombo - Kandy'), ('Colombo - Galle'), ('Kandy - Jaffna');
INSERT INTO insurance_companies (ins_c_name) VALUES ('Ceylinco Insurance'), ('Allianz Insurance'), ('Sri Lanka Insurance');
INSERT INTO insurance_types (ins_type_name) VALUES ('Full'), ('Third Party');
INSERT INTO finance_companies (fin_c_name) VALUES ('LB Finance'), ('People''s Leasing'), ('Commercial Credit');
INSERT INTO finance_installment_types (fin_ins_type_name) VALUES ('Monthly'), ('Quarterly'), ('Yearly');
