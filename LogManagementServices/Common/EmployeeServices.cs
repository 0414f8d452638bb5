/*
 * Passes employee requests straight through to EmployeeDataAccess and returns each result
 * unchanged: listing all employees, filtering by text, listing employee types, saving an
 * add-or-edit model and deleting by id.
 */
using LogManagementDataAccess.Common;
using LogManagementModels.Employee;

namespace LogManagementServices.Common
{
    public class EmployeeServices
    {
        private readonly EmployeeDataAccess DataAccess;

        public EmployeeServices(EmployeeDataAccess employeeDataAccess)
        {
            DataAccess = employeeDataAccess;
        }

        public async Task<List<EmployeeListModel>> GetEmployeeList()
        {
            return await DataAccess.GetEmployeeList();
        }

        public async Task<List<EmployeeListModel>> GetEmployeeFilterList(string filterText)
        {
            return await DataAccess.GetEmployeeFilterList(filterText);
        }

        public async Task<List<EmployeeTypeModel>> GetEmployeeTypeList()
        {
            return await DataAccess.GetEmployeeTypeList();
        }

        /// <summary>
        /// One method covers both adding and editing. The returned int is whatever the data layer
        /// reports, and this class does no checking of the model.
        /// </summary>
        public async Task<int> AddEditEmployee(EmployeeAddEditModel model)
        {
            return await DataAccess.AddEditEmployee(model);
        }

        public async Task<int> deleteEmployee(int empId)
        {
            return await DataAccess.deleteEmployee(empId);
        }
    }
}
