// Stand-in for the Orion host's AMAR advert and supplier cache (AdsPanel, not available here): empty unless the host fills it.
using System.Data;

namespace AdsPanel
{
    public static class AdsPanel
    {
        public static bool is_AMAR_zahialga_opened;
        public static object AMAR_Supp_ProdInfo_UpdatedDate;
        public static DataTable dt_AMAR_Suppliers;
        public static DataTable dt_AMAR_Prods;
        public static DataTable dt_AMAR_Photos;
        public static DataTable dt_AMAR_Categs;
        public static DataTable dt_AMAR_Prods_AllSupp;
        public static DataTable dt_AMAR_Reclams_Small;
        public static DataTable dt_LANRORIO_Reclams_Huge;
    }
}
