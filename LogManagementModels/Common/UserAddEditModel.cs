namespace LogManagementModels.Common;

/// <summary>
/// The tests send user_id -1 to add a user. A user also needs the emp_id of an existing employee.
/// </summary>
public class UserAddEditModel
{
    public int user_id { get; set; }
    public string? user_name { get; set; }
    public string? user_pwd { get; set; }
    public int emp_id { get; set; }
    /// <summary>
    /// is_active is an int flag, not a bool. The tests send 1.
    /// </summary>
    public int is_active { get; set; }
    public int? e_access { get; set; }
    public int? u_access { get; set; }
    public int? v_access { get; set; }
    public int? rot_access { get; set; }
    public int? lg_access { get; set; }
    public int? lm_access { get; set; }
    public int? r_access { get; set; }
    public int? log_user_id { get; set; }
}
