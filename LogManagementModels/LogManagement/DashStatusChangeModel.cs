namespace LogManagementModels.LogManagement;

/// <summary>
/// isApprove and deny_reason match the fields of the same names in LogManageDataModel.
/// </summary>
public class DashStatusChangeModel
{
    public int logsheet_no { get; set; }
    public int isApprove { get; set; }
    public string? deny_reason { get; set; }
}
