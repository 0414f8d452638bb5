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
}
