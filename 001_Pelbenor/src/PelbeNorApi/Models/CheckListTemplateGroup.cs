/*
 * Holds one named group of a checklist template with a GroupOrder number and an active flag. Its
 * template questions and any answers are held in lists that stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models;

public class CheckListTemplateGroup
{
    public int ID { get; set; }
    public int CheckListTemplateID { get; set; }
    public int GroupOrder { get; set; }
    public string Name { get; set; }
    public DateTime? DeleteDate { get; set; }
    public DateTime CreateDate { get; set; }
    public bool IsActive { get; set; }
    public List<CheckListTemplateQuestion> CheckListTemplateQuestions { get; set; }
    public List<CheckListAnswer> CheckListAnswers { get; set;}
}
