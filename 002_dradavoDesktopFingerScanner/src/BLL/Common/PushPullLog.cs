/*
 * Collects push-pull messages in memory, each prefixed with a fixed label. GetText hands out
 * everything pending, in the order added, and then empties the list.
 */
using System.Collections.Generic;

namespace dradavo.Desktop.FingerScanner.BLL.Common
{
    public class PushPullLog
    {
        public PushPullLog()
        {
            Text = string.Empty;
            PushPullText = new List<string>();
        }

        private string Text { get; set; }

        public List<string> PushPullText { get; set; }

        public void AddText(string textToLog)
        {
            PushPullText.Add("Push Pull Log - " + textToLog);
        }

        public string[] GetText()
        {
            int arraySize = PushPullText.Count;
            string[] textToReturn = new string[arraySize];

            for (int count = 0; count < arraySize; count++)
            {
                textToReturn[count] = PushPullText[count];
            }

            // Clearing after the copy means a second call with no new AddText returns an empty
            // array.
            if (PushPullText.Count > 0)
                PushPullText.Clear();

            return textToReturn;
        }
    }
}
