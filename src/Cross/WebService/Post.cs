/*
 * Gathers string constants naming data fields, so code that builds or reads keyed data uses one
 * spelling per key. The camelCase names match fields of User, such as generateId, publicId,
 * countryCode and userName.
 */
namespace Cross.WebService
{
    /// <summary>
    /// Holds only const members, which are compiled into callers, so callers in other assemblies
    /// keep an old value until they are rebuilt.
    /// </summary>
    public class Post
    {
        public const string Id = "id";

        public const string GenerateId = "generateId";

        public const string PublicId = "publicId";

        public const string CountryCode = "countryCode";

        public const string UserName = "userName";

        public const string AppVer = "appVer";

        public const string Model = "model";

        public const string StageId = "stageId";

        public const string StageVer = "stageVer";

        public const string PlayTime = "playTime";

        public const string ResultType = "resultType";

        public const string Type = "type";

        public const string String01 = "string01";

        public const string String02 = "string02";

        public const string String03 = "string03";

        /// <summary>
        /// Int01 to Int30 all follow int plus a two-digit number, so the tenth key is int10; User
        /// and Main.Data define only int01 to int10.
        /// </summary>
        public const string Int01 = "int01";

        public const string Int02 = "int02";

        public const string Int03 = "int03";

        public const string Int04 = "int04";

        public const string Int05 = "int05";

        public const string Int06 = "int06";

        public const string Int07 = "int07";

        public const string Int08 = "int08";

        public const string Int09 = "int09";

        public const string Int10 = "int10";

        public const string Int11 = "int11";

        public const string Int12 = "int12";

        public const string Int13 = "int13";

        public const string Int14 = "int14";

        public const string Int15 = "int15";

        public const string Int16 = "int16";

        public const string Int17 = "int17";

        public const string Int18 = "int18";

        public const string Int19 = "int19";

        public const string Int20 = "int20";

        public const string Int21 = "int21";

        public const string Int22 = "int22";

        public const string Int23 = "int23";

        public const string Int24 = "int24";

        public const string Int25 = "int25";

        public const string Int26 = "int26";

        public const string Int27 = "int27";

        public const string Int28 = "int28";

        public const string Int29 = "int29";

        public const string Int30 = "int30";

        /// <summary>
        /// These four give underscore spellings of GenerateId, CountryCode, UserName and AppVer;
        /// they are different strings, so the one used must match what the other side expects.
        /// </summary>
        public const string Generate_Id = "generate_id";

        public const string Country_Code = "country_code";

        public const string User_Name = "user_name";

        public const string App_Ver = "app_ver";

        /// <summary>
        /// Score through StageNum are standalone keys with no underscore twin.
        /// </summary>
        public const string Score = "score";

        public const string Daily = "daily";

        public const string Total = "total";

        public const string Order = "order";

        public const string StageNum = "stageNum";
    }
}
