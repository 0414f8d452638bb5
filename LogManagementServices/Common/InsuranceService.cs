/*
 * Insurance service that forwards list, filter, company list, add-or-edit, delete and update
 * requests to InsuranceDataAccess and returns their results unchanged. GetDropDownData gathers
 * insurance companies, insurance types and the vehicle list from VehicalDataAccess into one model
 * of form choices.
 */
using LogManagementDataAccess.Common;
using LogManagementModels.Insurance;

namespace LogManagementServices.Common
{
    public class InsuranceService
    {
        private readonly InsuranceDataAccess DataAccess;
        /// <summary>
        /// Used only to fetch vehicles for the dropdown model.
        /// </summary>
        private readonly VehicalDataAccess _VehiDataAccess;

        public InsuranceService(InsuranceDataAccess dataAccess,VehicalDataAccess vehiDataAccess)
        {
            DataAccess = dataAccess;
            _VehiDataAccess = vehiDataAccess;
        }

        public async Task<List<InsuranceListModel>> GetInsuranceList()
        {
            return await DataAccess.GetInsuranceList();
        }
        public async Task<List<InsuranceListModel>> GetInsurancerFilterList(string filterText)
        {
            return await DataAccess.GetInsurancerFilterList(filterText);
        }

        public async Task<List<InsuranceCompanyModel>> GetInsuranceCompanyList()
        {
            return await DataAccess.GetInsuranceCompanyList();
        }

        public async Task<InsDropDownDataModel> GetDropDownData()
        {
            try
            {
                // Each lookup is awaited in turn. If one fails, the exception is rethrown from the
                // catch below and nothing is returned.
                var data = new InsDropDownDataModel()
                {
                    company = await DataAccess.GetInsuranceCompanyList(),
                    Vehicals = await _VehiDataAccess.GetVehicals(),
                    instype = await DataAccess.GetInsuranceTypeList()
                };
                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public async Task<int> AddEditInsurance(InsuranceAddEditModel model)
        {
            return await DataAccess.AddEditInsurance(model);
        }

        public async Task<int> DeleteInsurance(int insId)
        {
            return await DataAccess.DeleteInsurance(insId);
        }
        /// <summary>
        /// Kept apart from AddEditInsurance because it takes an UpdateInsuranceModel rather than
        /// the full add-or-edit model.
        /// </summary>
        public async Task<int> updateInsurance(UpdateInsuranceModel model)
        {
            return await DataAccess.updateInsurance(model);
        }
    }
}
