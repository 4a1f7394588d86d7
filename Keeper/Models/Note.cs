/*
 * Plain data holder pairing a note's text with its filename and timestamp.
 */
using System;

namespace Keeper.Models
{
    public class Note
    {
        public string Filename { get; set; }
        public string Text { get; set; }
        public DateTime Date { get; set; }
    }
}
