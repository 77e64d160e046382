using System;

namespace QuizBowlMatch.Utilities
{
    /// <summary>
    /// One licence accepted by Licensing.Validate. NumUsers is a field because Validate parses
    /// into it with out.
    /// </summary>
    class Licensee
    {
        public int NumUsers;

        public bool ValidLicense { get; set; }

        public string CustomerName { get; set; }

        public string Password { get; set; }

        public string MachineId { get; set; }

        public string ProductType { get; set; }

        public string Email { get; set; }

        public DateTime ExpiresOn { get; set; }
    }
}
