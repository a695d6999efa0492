/*
 * Stores one chat message per user with its role, content and creation time.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DomainServices.Entities.General
{
    public class AiChatHistory
    {
        [Key]
        public Guid Id { get; set; }

        public Guid UserId { get; set; }

        public string Role { get; set; } = null!;

        public string Content { get; set; } = null!;

        /// <summary>
        /// Local time taken when the object is constructed, not UTC.
        /// </summary>
        public DateTime CreatedAt { get; set; } = DateTime.Now;
    }

}
