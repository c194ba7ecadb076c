/*
 * Describes a checklist template for a body type, with its groups, questions, answers and the
 * checklists made from it. GetTemplatesForVehicle returns a list of these and GetTemplate returns
 * one.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models
{
    public class CheckListTemplate
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public int BodyTypeID { get; set; }
        /// <summary>
        /// Nullable, unlike CreateDate, which always holds a value.
        /// </summary>
        public Nullable<System.DateTime> DeleteDate { get; set; }
        public DateTime CreateDate { get; set; }
        public bool IsActive { get; set; }

        public List<CheckList> CheckLists { get; set; }
        public List<CheckListTemplateGroup> CheckListTemplateGroups { get; set; }
        public List<CheckListTemplateQuestion> CheckListTemplateQuestions { get; set; }
        public List<CheckListAnswer> CheckListAnswers { get; set; }
    }
}
