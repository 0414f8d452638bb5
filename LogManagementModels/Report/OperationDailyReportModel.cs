using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Report;

/// <summary>
/// Keyless. The totals are nullable, unlike DashboardSummaryModel, so a NULL sum reads as null
/// instead of failing.
/// </summary>
[Keyless]
public class OperationDailyReportModel
{
    public int id { get; set; }
    public string? v_no { get; set; }
    public string? root { get; set; }
    public DateTime? log_date { get; set; }
    public decimal? total_income { get; set; }
    public decimal? total_expenses { get; set; }
    public decimal? total_profit { get; set; }
}
