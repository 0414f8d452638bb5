using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Common;

/// <summary>
/// Keyless read-only row. emp_name comes with each user, so the list needs no second lookup of the
/// employee.
/// </summary>
[Keyless]
public class UsersListModel
{
    public int user_id { get; set; }
    public string? user_name { get; set; }
    public int emp_id { get; set; }
    public string? emp_name { get; set; }
    public int is_active { get; set; }
    public int? e_access { get; set; }
    public int? u_access { get; set; }
    public int? v_access { get; set; }
    public int? rot_access { get; set; }
    public int? lg_access { get; set; }
    public int? lm_access { get; set; }
    public int? r_access { get; set; }
}
