/*
 * Holds one question of a checklist template within a group, with a GroupOrder number, an active
 * flag, an optional DeleteDate and an answers list that stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.PelbeNorApi.Models;

public class CheckListTemplateQuestion
{
    public int ID { get; set; }
    public int CheckListTemplateID { get; set; }
    public int CheckListTemplateGroupID { get; set; }
    public int GroupOrder { get; set; }
    public string Question { get; set; }
    public DateTime? DeleteDate { get; set; }
    public DateTime CreateDate { get; set; }
    public bool IsActive { get; set; }
    public List<CheckListAnswer> CheckListAnswers { get; set; }
}
