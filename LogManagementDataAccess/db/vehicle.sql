-- Vehicle procedures, called by VehicalDataAccess.

CREATE PROCEDURE getVehicals() SELECT v_id, v_no FROM vehicles WHERE in_use = 1 ORDER BY v_no;

CREATE PROCEDURE getVehicalFilterList(p_filterText VARCHAR(100))
    SELECT * FROM vehicles WHERE v_no LIKE CONCAT('%', p_filterText, '%') ORDER BY v_id;

CREATE PROCEDURE getVehicalList() CALL getVehicalFilterList('');

DELIMITER //
CREATE PROCEDURE saveVehical(p_v_id INT, p_v_no VARCHAR(20), p_v_type_id INT, p_v_model_id INT, p_in_use INT)
IF p_v_id = -1 THEN
    INSERT INTO vehicles (v_no, v_type_id, v_model_id, in_use) VALUES (p_v_no, p_v_type_id, p_v_model_id, p_in_use);
ELSE
    UPDATE vehicles SET v_no = p_v_no, v_type_id = p_v_type_id, v_model_id = p_v_model_id, in_use = p_in_use WHERE v_id = p_v_id;
END IF//
DELIMITER ;

CREATE PROCEDURE deleteVehical(p_v_id INT) DELETE FROM vehicles WHERE v_id = p_v_id;
