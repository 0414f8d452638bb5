using LogManagementModels.Finance;
using LogManagementModels.Insurance;

namespace LogManagementModels.LogManagement;

/// <summary>
/// In the tests, insuranceData holds policies ending in the range, and financeData holds only
/// status-0 schedules due in it.
/// </summary>
public class DashboardModel
{
    public List<DashboardSummaryModel> summaryData { get; set; } = new();
    public List<LogManageDataListModel> gridData { get; set; } = new();
    public List<InsuranceListModel> insuranceData { get; set; } = new();
    public List<FinanceScheduleListModel> financeData { get; set; } = new();
}
