using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.LogManagement;

/// <summary>
/// Keyless. The times are strings, not TimeSpan, so their format is not checked here.
/// </summary>
[Keyless]
public class LogManageDataListModel
{
    public int logsheet_no { get; set; }
    public int vehicleId { get; set; }
    public int driverId { get; set; }
    public int conductorId { get; set; }
    public int rootId { get; set; }
    public string? root_up_text { get; set; }
    public string? root_up_time { get; set; }
    public decimal rootUpAmount { get; set; }
    public string? root_down_text { get; set; }
    public string? root_down_time { get; set; }
    public decimal rootDownAmount { get; set; }
    public decimal fuelCost { get; set; }
    public decimal fuelQty { get; set; }
    public decimal driverCost { get; set; }
    public decimal conductorCost { get; set; }
    public decimal dailyCost { get; set; }
    public decimal policeCost { get; set; }
    public decimal otherCost { get; set; }
    public string? comments { get; set; }
    public int user_id { get; set; }
    public int isApprove { get; set; }
    public string? deny_reason { get; set; }
    public int root_status { get; set; }
    public DateTime? log_date { get; set; }
    public string? v_no { get; set; }
    public string? driver_name { get; set; }
    public string? conductor_name { get; set; }
    public string? root_name { get; set; }
    /// <summary>
    /// For the sheet AddLogSheet saves, income is 1000 + 500 = 1500. expenses is 300, the six costs
    /// summed, with fuelQty not counted.
    /// </summary>
    public decimal income { get; set; }
    public decimal expenses { get; set; }
}
