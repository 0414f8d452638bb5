/*
 * Holds two API controllers that forward HTTP calls without logic of their own. CommonController
 * answers a GET with a fixed pair of strings and has no dependencies. VehicleController passes
 * each vehicle request to the injected VehicalService and returns its result unchanged, using GET
 * for listing and filtering and POST for add, edit and delete.
 */
using LogManagementModels.Common;
using LogManagementModels.Report;
using LogManagementServices.Common;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using QuestPDF.Fluent;
using System.Security;
namespace LogManagementApis.Controllers
{
    [ApiController]
    public class CommonController : ControllerBase
    {
        [Route("api/[controller]")]
        [HttpGet]
        public IEnumerable<string> Get()
        {
            return new string[] { "value1", "value2" };
        }
    }

    [ApiController]
    public class VehicleController : ControllerBase
    {
        private readonly VehicalService _vehicalService;
        public VehicleController(VehicalService vehicalService)
        {
            _vehicalService = vehicalService;
        }
        [Route("api/[controller]/GetVehicalList")]
        [HttpGet]
        public async Task<List<VehicalListModel>> GetVehicalList()
        {
            var data = await _vehicalService.GetVehicalList();

            return data;
        }

        [Route("api/[controller]/GetVehicalFilterList")]
        [HttpGet]
        public async Task<List<VehicalListModel>> GetVehicalFilterList(string? filterText)
        {
            var data = await _vehicalService.GetVehicalFilterList(filterText);

            return data;
        }

        [Route("api/[controller]/AddEditVehical")]
        [HttpPost]
        public async Task<int> AddEditVehical([FromBody] VehicalAddEditModel model)
        {
            var data = await _vehicalService.AddEditVehical(model);

            return data;
        }

        [Route("api/[controller]/deleteVehical")]
        [HttpPost]
        public async Task<int> deleteVehical([FromBody] int v_Id)
        {
            var data = await _vehicalService.deleteVehical(v_Id);

            return data;
        }
    }
}
