/*
 * An empty class that, as declared, carries no data at all.
 */
using VeldaBex.PortalService.Dtos;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace SDK.Dtos
{
    public class AadeResponseErrorDto
    {

    }
}
