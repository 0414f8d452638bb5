using Microsoft.EntityFrameworkCore;

namespace LogManagementModels.Report;

[Keyless]
public class OperationDailyExpensesReportModel
{
}
