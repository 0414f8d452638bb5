-- User and login procedures, called by UsersDataAccess and LoginDataAccess. Passwords arrive encrypted.

CREATE PROCEDURE getUsersFilterList(p_filterText VARCHAR(100))
    SELECT u.user_id, u.user_name, u.emp_id, CONCAT_WS(' ', e.f_name, e.l_name) AS emp_name, u.is_active,
        u.e_access, u.u_access, u.v_access, u.rot_access, u.lg_access, u.lm_access, u.r_access
    FROM users u JOIN employees e ON e.emp_id = u.emp_id
    WHERE CONCAT_WS(' ', u.user_name, e.f_name, e.l_name) LIKE CONCAT('%', p_filterText, '%')
    ORDER BY u.user_id;

CREATE PROCEDURE getUsersList() CALL getUsersFilterList('');

DELIMITER //
CREATE PROCEDURE saveUsers(p_user_id INT, p_user_name VARCHAR(50), p_user_password VARCHAR(255), p_emp_id INT, p_is_active INT,
    p_e_access INT, p_u_access INT, p_v_access INT, p_rot_access INT, p_lg_access INT, p_lm_access INT, p_r_access INT, p_log_user_id INT)
IF p_user_id = -1 THEN
    INSERT INTO users (user_name, user_password, emp_id, is_active, e_access, u_access, v_access, rot_access, lg_access, lm_access, r_access, log_user_id)
    VALUES (p_user_name, p_user_password, p_emp_id, p_is_active, p_e_access, p_u_access, p_v_access, p_rot_access, p_lg_access, p_lm_access, p_r_access, p_log_user_id);
ELSE
    -- an edit keeps the stored password
    UPDATE users SET user_name = p_user_name, emp_id = p_emp_id, is_active = p_is_active, e_access = p_e_access, u_access = p_u_access,
        v_access = p_v_access, rot_access = p_rot_access, lg_access = p_lg_access, lm_access = p_lm_access, r_access = p_r_access,
        log_user_id = p_log_user_id
    WHERE user_id = p_user_id;
END IF//
DELIMITER ;

CREATE PROCEDURE deleteUser(p_user_id INT) DELETE FROM users WHERE user_id = p_user_id;

CREATE PROCEDURE getLoginUserData(u_name VARCHAR(50), u_pwd VARCHAR(255))
    SELECT user_id, user_name, emp_id, e_access, u_access, v_access, rot_access, lg_access, lm_access, r_access
    FROM users WHERE user_name = u_name AND user_password = u_pwd AND is_active = 1;
