/*
 * Vehicle service that forwards listing, text filtering, add-or-edit and delete calls to
 * VehicalDataAccess and returns their results as they are.
 */
using LogManagementDataAccess.Common;
using LogManagementModels.Common;

namespace LogManagementServices.Common
{
    public class VehicalService
    {
        private readonly VehicalDataAccess DataAccess;

        public VehicalService(VehicalDataAccess vehicalDataAccess)
        {
            DataAccess = vehicalDataAccess;
        }

        public async Task<List<VehicalListModel>> GetVehicalList()
        {
            return await DataAccess.GetVehicalList();
        }

        public async Task<List<VehicalListModel>> GetVehicalFilterList(string filterText)
        {
            return await DataAccess.GetVehicalFilterList(filterText);
        }

        /// <summary>
        /// One call serves both adding and editing, and nothing here tells the two cases apart.
        /// </summary>
        public async Task<int> AddEditVehical(VehicalAddEditModel model)
        {
            return await DataAccess.AddEditVehical(model);
        }

        public async Task<int> deleteVehical(int v_Id)
        {
            return await DataAccess.deleteVehical(v_Id);
        }
    }
}
