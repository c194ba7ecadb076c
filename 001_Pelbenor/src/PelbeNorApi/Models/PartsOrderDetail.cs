/*
 * Holds one line of a parts order: the part, a description, ordered and received quantities,
 * amount and a once-off flag.
 */
namespace Pelbenor.PelbeNorApi.Models
{
    public class PartsOrderDetail
    {
		public int ID { get; set; }
        public int? PartsOrderID { get; set; }
        public int? partID { get; set; }
		public string Description { get; set; }
		public decimal? quantity { get; set; }
        public decimal? quantityReceived { get; set; }
        public decimal? amount { get; set; }
        public bool? isOnceOff { get; set; }
    }
}
