/*
 * Holds a success flag and two integer ids, id and adminpartyid.
 */
namespace SDK.Dtos
{
    public class OrganizationCreationResponseDto
    {
        public bool success { get; set; }
        public int id { get; set; }
        public int adminpartyid { get; set; }
    }
}
