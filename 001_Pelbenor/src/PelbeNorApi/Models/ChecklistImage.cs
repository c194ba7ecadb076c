/*
 * Carries one checklist image: folder, side, file name, path and its content in Body as a string.
 */
using System;

namespace Pelbenor.PelbeNorApi.Models
{
    public class ChecklistImage
    {
        public Guid FolderID { get; set; }
        public string Side { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string Body { get; set; }
    }
}
