/*
 * Log sheet service that lists, filters, saves and deletes log sheets and changes their status
 * through LogManageDataAccess, and builds two combined models from several data sources.
 * GetDropDownData collects employees, vehicles and roots for the log sheet form. getDashboardData
 * combines summary and grid data for one date range with insurance and finance schedule data for a
 * second range, so the dashboard is filled by one call.
 */
using LogManagementDataAccess.Common;
using LogManagementDataAccess.LogManagement;
using LogManagementModels.Common;
using LogManagementModels.LogManagement;

namespace LogManagementServices.LogManagement
{
    public class LogManageService
    {
        private readonly LogManageDataAccess DataAccess;
        private readonly EmployeeDataAccess _EmpDataAccess;
        private readonly VehicalDataAccess _VehiDataAccess;
        /// <summary>
        /// Supplies the roots list for the dropdown model only.
        /// </summary>
        private readonly RootDataAccess _RootDataAccess;
        /// <summary>
        /// This field and the finance one below are used only by getDashboardData.
        /// </summary>
        private readonly InsuranceDataAccess _InsuranceDataAccess;
        private readonly FinanceDataAccess _FinanceDataAccess;

        public LogManageService(LogManageDataAccess dataAccess, EmployeeDataAccess empDataAccess,
            VehicalDataAccess vehiDataAccess, RootDataAccess rootDataAccess, InsuranceDataAccess insuranceDataAccess,
            FinanceDataAccess financeDataAccess)
        {
            DataAccess = dataAccess;
            _EmpDataAccess = empDataAccess;
            _VehiDataAccess = vehiDataAccess;
            _RootDataAccess = rootDataAccess;
            _InsuranceDataAccess = insuranceDataAccess;
            _FinanceDataAccess = financeDataAccess;
        }

        public async Task<DropDownDataModel> GetDropDownData()
        {
            try
            {
                // The three lists are fetched one after another. Any failure is rethrown from the
                // catch below and no model is returned.
                var data = new DropDownDataModel()
                {
                    Employees = await _EmpDataAccess.GetEmployees(),
                    Vehicals = await _VehiDataAccess.GetVehicals(),
                    Roots = await _RootDataAccess.GetRoots()
                };
                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<List<LogManageDataListModel>> getLogSheetsList(int user_id)
        {
            try
            {
                return await DataAccess.getLogSheetsList(user_id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public async Task<List<LogManageDataListModel>> GetFilterlogSheetList(string filterText,int user_id)
        {
            try
            {
                return await DataAccess.GetFilterlogSheetList(filterText,user_id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public async Task<int> SaveLogSheetData(LogManageDataModel data)
        {
            return await DataAccess.SaveLogSheetData(data);
        }
        public async Task<int> SaveStatusOfLogsheet(DashStatusChangeModel data)
        {
            return await DataAccess.SaveStatusOfLogsheet(data);
        }

        public async Task<int> deleteLogSheet(int logid)
        {
            return await DataAccess.deleteLogSheet(logid);
        }
        /// <summary>
        /// fromdate and todate drive the log sheet summary and grid, while fromdate30 and todate30
        /// are used for the insurance and finance data. The caller supplies both ranges, and the
        /// four queries run one after another.
        /// </summary>
        public async Task<DashboardModel> getDashboardData(string fromdate,string todate,string fromdate30,string todate30)
        {
            // The finance query passes -1 for both the vehicle and finance company ids and 0 as
            // status. This is the same data-layer filter that
            // FinanceService.GetFinanceScheduleFilterleList forwards to.
            var model = new DashboardModel()
            {
                summaryData = await DataAccess.GetsummaryData(fromdate,todate),
                gridData = await DataAccess.getGridData(fromdate,todate),
                insuranceData = await _InsuranceDataAccess.GetInsuranceListForDash(fromdate30,todate30),
                financeData = await _FinanceDataAccess.GetFinanceScheduleFilterleList(-1,-1,fromdate30,todate30,0),
            };
            return model;
        }
    }
}
