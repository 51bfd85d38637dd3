/*
 * Plain property classes that mirror one nested response tree. The root holds two status strings
 * and an Info. Info's Body leads through Rgwspublic2afmmethodresponse and Result down to
 * Rg_Ws_Public2_Result_Rttype, which groups an error record, a basic record and an activity table
 * of Item entries. No class has behaviour, and no property carries a JsonPropertyName attribute.
 * The lowercase, underscored property names therefore have to match the incoming keys in the way
 * the deserializer is set to compare them.
 */
using VeldaBex.PortalService.Dtos;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace SDK.Dtos
{
    public class AadeResponseDto
    {
        public string taxregistertype { get; set; }
        public string taxnumberstatus { get; set; }
        public Info info { get; set; }
    }
    public class Info
    {
        public string header { get; set; }
        public Body body { get; set; }
        public string env { get; set; }
        public string xsd { get; set; }
        public string xsi { get; set; }
    }
    public class Body
    {
        public Rgwspublic2afmmethodresponse rgwspublic2afmmethodresponse { get; set; }
    }
    public class Rgwspublic2afmmethodresponse
    {
        public Result result { get; set; }
        /// <summary>
        /// Typed as object, so any JSON value is accepted here without a shape being enforced.
        /// </summary>
        public object xmlns { get; set; }
        public string srvc { get; set; }
    }
    public class Result
    {
        public Rg_Ws_Public2_Result_Rttype rg_ws_public2_result_rttype { get; set; }
    }
    public class Rg_Ws_Public2_Result_Rttype
    {
        public int call_seq_id { get; set; }
        /// <summary>
        /// The error record and the basic record sit side by side, and no code here checks which
        /// one is filled.
        /// </summary>
        public Error_Rec error_rec { get; set; }
        public Basic_Rec basic_rec { get; set; }
        public Firm_Act_Tab firm_act_tab { get; set; }
    }
    public class Error_Rec
    {
        public string error_code { get; set; }
        public string error_descr { get; set; }
    }
    public class Basic_Rec
    {
        /// <summary>
        /// Kept as a string, so leading zeros in the value survive, unlike the int doy below.
        /// </summary>
        public string afm { get; set; }
        public int doy { get; set; }
        public string doy_descr { get; set; }
        public string i_ni_flag_descr { get; set; }
        public int deactivation_flag { get; set; }
        public string deactivation_flag_descr { get; set; }
        public string firm_flag_descr { get; set; }
        public string onomasia { get; set; }
        public string commer_title { get; set; }
        public string legal_status_descr { get; set; }
        public string postal_address { get; set; }
        public string postal_address_no { get; set; }
        public string postal_zip_code { get; set; }
        public string postal_area_description { get; set; }
        /// <summary>
        /// Stored as raw text, and no date parsing happens here.
        /// </summary>
        public string regist_date { get; set; }
        public string normal_vat_system_flag { get; set; }
    }
    public class Firm_Act_Tab
    {
        /// <summary>
        /// This is null when the tree is built without an item array, so callers should check it
        /// before enumerating.
        /// </summary>
        public Item[] item { get; set; }
    }
    public class Item
    {
        public int firm_act_code { get; set; }
        public string firm_act_descr { get; set; }
        public int firm_act_kind { get; set; }
        public string firm_act_kind_descr { get; set; }
    }
}
