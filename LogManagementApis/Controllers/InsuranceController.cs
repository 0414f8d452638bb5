using LogManagementModels.Insurance;
using LogManagementServices.Common;
using Microsoft.AspNetCore.Mvc;
namespace LogManagementApis.Controllers
{
    [ApiController]
    public class InsuranceController : ControllerBase
    {
        private readonly InsuranceService _insuranceService;
        public InsuranceController(InsuranceService insuranceService)
        {
            _insuranceService = insuranceService;
        }
        [Route("api/[controller]/GetInsuranceList")]
        [HttpGet]
        public async Task<List<InsuranceListModel>> GetInsuranceList()
        {
            var data = await _insuranceService.GetInsuranceList();

            return data;
        }

        [Route("api/[controller]/GetInsurancerFilterList")]
        [HttpGet]
        public async Task<List<InsuranceListModel>> GetInsurancerFilterList(string? filterText)
        {
            var data = await _insuranceService.GetInsurancerFilterList(filterText);

            return data;
        }

        [Route("api/[controller]/GetInsuranceCompanyList")]
        [HttpGet]
        public async Task<List<InsuranceCompanyModel>> GetInsuranceCompanyList()
        {
            var data = await _insuranceService.GetInsuranceCompanyList();

            return data;
        }

        [Route("api/[controller]/GetDropDownData")]
        [HttpGet]
        public async Task<InsDropDownDataModel> GetDropDownData()
        {
            var data = await _insuranceService.GetDropDownData();

            return data;
        }

        [Route("api/[controller]/AddEditInsurance")]
        [HttpPost]
        public async Task<int> AddEditInsurance([FromBody] InsuranceAddEditModel model)
        {
            var data = await _insuranceService.AddEditInsurance(model);

            return data;
        }

        [Route("api/[controller]/DeleteInsurance")]
        [HttpPost]
        public async Task<int> DeleteInsurance([FromBody] int insId)
        {
            var data = await _insuranceService.DeleteInsurance(insId);

            return data;
        }

        [Route("api/[controller]/updateInsurance")]
        [HttpPost]
        public async Task<int> updateInsurance([FromBody] UpdateInsuranceModel model)
        {
            var data = await _insuranceService.updateInsurance(model);

            return data;
        }
    }
}
