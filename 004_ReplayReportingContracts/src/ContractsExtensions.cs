/*
 * Converts a requested ReportFormat into the matching ReportDocumentFormat and builds the
 * exception used for values it cannot convert.
 */
namespace Replay.Reporting.Contracts
{
   using System;
   using System.Globalization;

   public static class ContractsExtensions
   {
      public static ReportDocumentFormat ToDocumentFormat(
         this ReportFormat reportFormat)
      {
         switch (reportFormat)
         {
            case ReportFormat.Pdf:
               return ReportDocumentFormat.Pdf;
            case ReportFormat.Html:
               return ReportDocumentFormat.Html;
            case ReportFormat.Csv:
               return ReportDocumentFormat.Csv;
            case ReportFormat.Xls:
               return ReportDocumentFormat.Xls;
            case ReportFormat.Xlsx:
               return ReportDocumentFormat.Xlsx;
            default:
               // Any unlisted value, such as an out-of-range cast, ends here. OnUnsupportedValue
               // only builds the exception, so this line must throw it.
               throw reportFormat.OnUnsupportedValue();
         }
      }

      public static ArgumentException OnUnsupportedValue<T>(this T value)
      {
         // Formats with the invariant culture, so (ReportFormat)99 gives "Unsupported value of
         // ReportFormat: '99'".
         return new ArgumentException(
            string.Format(
               CultureInfo.InvariantCulture,
               "Unsupported value of {0}: '{1}'",
               typeof(T).Name,
               value));
      }
   }
}
