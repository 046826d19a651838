using System;
using System.Collections.Generic;

namespace QuataVel
{
    public static class FileExtension
    {
        // The output types that the /v2/document/{guid}/file endpoint serves.
        public static readonly HashSet<string> fileExtension = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".pdf", ".docx", ".xlsx", ".pptx", ".html", ".rtf", ".txt", ".csv"
        };
    }
}
