/*
 * Report service that forwards the operation report query (vehicle id, date range, optional root
 * id and optional status) to ReportDataAccess and returns the rows unchanged.
 */
using LogManagementDataAccess.Report;
using LogManagementModels.Report;

namespace LogManagementServices.Report
{
    public class ReportService
    {
        private readonly ReportDataAccess _dataAccess;

        public ReportService(ReportDataAccess dataAccess)
        {
            this._dataAccess = dataAccess;
        }

        public async Task<List<OperationDailyReportModel>> GetOperationReportData(int v_id, string fromDate, string toDate, int? v_root_id, int? status)
        {
            return await _dataAccess.GetOperationReportData(v_id,fromDate,toDate,v_root_id,status);
        }
    }
}
