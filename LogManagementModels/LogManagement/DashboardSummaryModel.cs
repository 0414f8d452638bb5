using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.LogManagement;

/// <summary>
/// Keyless. All four are non-nullable, so EF Core throws on a NULL total. The query must give 0 for
/// a range without sheets.
/// </summary>
[Keyless]
public class DashboardSummaryModel
{
    public decimal total_income { get; set; }
    public decimal total_expenses { get; set; }
    public decimal total_profit { get; set; }
    public long logsheet_count { get; set; }
}
