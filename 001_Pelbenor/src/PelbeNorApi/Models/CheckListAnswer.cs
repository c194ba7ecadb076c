/*
 * Holds one answer to a checklist question, with the question text copied in, a comment, and an
 * image name and path. DeleteDate is nullable but CreateDate is not, so an unset CreateDate reads
 * as DateTime.MinValue.
 */
namespace Pelbenor.PelbeNorApi.Models;

public class CheckListAnswer
{
    public int ID { get; set; }
    public int CheklistID { get; set; }
    public int CheckListTemplateID { get; set; }
    public int CheckListTemplateGroupID { get; set; }
    public int CheckListTemplateQuestionID { get; set; }
    public string Question { get; set; }
    public string Answer { get; set; }
    public string Comment { get; set; }
    public string ImageName { get; set; }
    public string ImagePath { get; set; }
    public DateTime? DeleteDate { get; set; }
    public DateTime CreateDate { get; set; }   
}
