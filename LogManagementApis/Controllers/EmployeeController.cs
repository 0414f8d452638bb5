/*
 * Exposes employee operations over HTTP by forwarding each request to the injected
 * EmployeeServices and returning its result unchanged. Each action awaits one service call, and
 * the only state is the service reference set in the constructor. Deletion has two entry points, a
 * POST with the id in the body and a DELETE with the id in the query string, and both call the
 * same service method.
 */
using LogManagementModels.Employee;
using LogManagementServices.Common;
using Microsoft.AspNetCore.Mvc;
namespace LogManagementApis.Controllers
{
    [ApiController]
    public class EmpolyeeController : ControllerBase
    {
        private readonly EmployeeServices _employeeServices;
        public EmpolyeeController(EmployeeServices employeeServices)
        {
            _employeeServices = employeeServices;
        }
        [Route("api/[controller]/GetEmployeeList")]
        [HttpGet]
        public async Task<List<EmployeeListModel>> GetEmployeeList()
        {

            var data = await _employeeServices.GetEmployeeList();

            return data;
        }

        [Route("api/[controller]/GetEmployeeFilterList")]
        [HttpGet]
        public async Task<List<EmployeeListModel>> GetEmployeeFilterList(string? filterText)
        {

            var data = await _employeeServices.GetEmployeeFilterList(filterText);

            return data;
        }
        [Route("api/[controller]/GetEmployeeTypeList")]
        [HttpGet]
        public async Task<List<EmployeeTypeModel>> GetEmployeeTypeList()
        {

            var data = await _employeeServices.GetEmployeeTypeList();

            return data;
        }

        [Route("api/[controller]/AddEditEmployee")]
        [HttpPost]
        public async Task<int> AddEditEmployee([FromBody] EmployeeAddEditModel model)
        {
            var data = await _employeeServices.AddEditEmployee(model);

            return data;
        }

        [Route("api/[controller]/deleteEmployee")]
        [HttpPost]
        public async Task<int> deleteEmployee([FromBody] int empId)
        {
            var data = await _employeeServices.deleteEmployee(empId);

            return data;
        }

        [Route("api/[controller]")]
        [HttpDelete]
        public async Task<int> Delete(int empId)
        {
            var data = await _employeeServices.deleteEmployee(empId);

            return data;

        }

    }
}
