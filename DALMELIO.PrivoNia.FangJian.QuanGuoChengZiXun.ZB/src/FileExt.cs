/*
 * Holds the file extension strings shared by the helpers, such as the ".pdf" suffix appended to
 * rendered HTML.
 */
namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class FileExt
    {
        public static readonly string PDF = ".pdf";
        public static readonly string DOCX = ".docx";
        public static readonly string XLS = ".xls";
        public static readonly string XLSX = ".xlsx";
        public static readonly string HTML = ".html";
    }
}
