/*
 * Finance service over FinanceDataAccess that lists and filters finance records, companies and
 * repayment schedules, saves or deletes finance entries and updates schedules, each by awaiting
 * one data-access call. GetDropDownData is the one method that combines sources. It pairs finance
 * companies and installment types with the vehicle list from VehicalDataAccess, so a form gets all
 * its choices in one object.
 */
using LogManagementDataAccess.Common;
using LogManagementModels.Finance;

namespace LogManagementServices.Common
{
    public class FinanceService
    {
        private readonly FinanceDataAccess DataAccess;
        /// <summary>
        /// Used only to fetch the vehicle list in GetDropDownData.
        /// </summary>
        private readonly VehicalDataAccess _VehiDataAccess;

        public FinanceService(FinanceDataAccess dataAccess, VehicalDataAccess vehiDataAccess)
        {
            DataAccess = dataAccess;
            _VehiDataAccess = vehiDataAccess;
        }

        public async Task<List<FinanceListModel>> GetFinanceList()
        {
            return await DataAccess.GetFinanceList();
        }
        public async Task<List<FinanceListModel>> GetFinanceFilterList(string filterText)
        {
            return await DataAccess.GetFinanceFilterList(filterText);
        }
        public async Task<List<FinanceCompanyModel>> GetFinanceCompanyList()
        {
            return await DataAccess.GetFinanceCompanyList();
        }

        public async Task<FinanceDropDownDataModel> GetDropDownData()
        {
            try
            {
                // The three lookups are awaited one after another, not in parallel. If any of them
                // throws, the exception is rethrown from the catch below and no partly filled
                // model is returned.
                var data = new FinanceDropDownDataModel()
                {
                    company = await DataAccess.GetFinanceCompanyList(),
                    Vehicals = await _VehiDataAccess.GetVehicals(),
                    fin_inst_type = await DataAccess.GetFinanceInstallmentTypeList()
                };
                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<int> AddEditFinance(FinanceAddEditModel data)
        {
            return await DataAccess.AddEditFinance(data);
        }
        public async Task<int> DeleteFinance(int finId)
        {
            return await DataAccess.DeleteFinance(finId);
        }

        public async Task<List<FinanceScheduleListModel>> GetFinanceScheduleList()
        {
            return await DataAccess.GetFinanceScheduleList();
        }
        /// <summary>
        /// All arguments are forwarded unchanged. LogManageService.getDashboardData calls the
        /// data-layer version of this filter directly, with -1 for both ids and 0 as status.
        /// </summary>
        public async Task<List<FinanceScheduleListModel>> GetFinanceScheduleFilterleList(int? v_id, int? fin_c_id, string startDate, string endDate, int? status)
        {
            return await DataAccess.GetFinanceScheduleFilterleList(v_id, fin_c_id, startDate, endDate, status);
        }
        public async Task<int> updateSchedule(updateScheduleModel model)
        {
            return await DataAccess.updateSchedule(model);
        }
    }
}
