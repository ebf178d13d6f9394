using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ISIM
{
    /// <summary>
    /// Text helpers for chat messages, conversation files and captions.
    /// </summary>
    public static class TextEdit
    {
        /// <summary>
        /// Emoticon code to the RTF picture that replaces it in the conversation box. The pictures
        /// are the PNG files in graphics/emoticons next to the program.
        /// </summary>
        public static readonly Dictionary<string, string> EmoticonsList = LoadEmoticons(new Dictionary<string, string>
        {
            { ":)", "smile" },
            { ":(", "sad" },
            { ";)", "wink" },
            { ":D", "grin" },
            { ":P", "tongue" }
        });

        private static Dictionary<string, string> LoadEmoticons(Dictionary<string, string> files)
        {
            Dictionary<string, string> emoticons = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> file in files)
            {
                string path = Global.appRunPath + "graphics" + Path.DirectorySeparatorChar + "emoticons" + Path.DirectorySeparatorChar + file.Value + ".png";
                if (File.Exists(path))
                {
                    emoticons.Add(file.Key, @"{\pict\pngblip " + BitConverter.ToString(File.ReadAllBytes(path)).Replace("-", "") + "}");
                }
            }
            return emoticons;
        }

        /// <summary>
        /// Cuts the text into parts of at most partLength characters, in order.
        /// </summary>
        public static List<string> SplitString(string text, int partLength)
        {
            List<string> parts = new List<string>();
            for (int i = 0; i < text.Length; i += partLength)
            {
                parts.Add(text.Substring(i, Math.Min(partLength, text.Length - i)));
            }
            return parts;
        }

        /// <summary>
        /// "Příliš žluťoučký kůň" becomes "Prilis zlutoucky kun".
        /// </summary>
        public static string RemoveDiacritics(string text)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    result.Append(c);
                }
            }
            return result.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Adds a closing [/color:N] for every [color:N] the text leaves open, so a message cannot
        /// colour the conversation text that follows it.
        /// </summary>
        public static string CloseTags(string text)
        {
            for (int i = 1; i <= 3; i++)
            {
                int open = text.Split(new string[] { "[color:" + i + "]" }, StringSplitOptions.None).Length;
                int closed = text.Split(new string[] { "[/color:" + i + "]" }, StringSplitOptions.None).Length;
                for (; closed < open; closed++)
                {
                    text += "[/color:" + i + "]";
                }
            }
            return text;
        }

        public static string RemoveInvalidCharactersFromFileName(string fileName)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(c.ToString(), "");
            }
            return fileName;
        }

        /// <summary>
        /// Texts longer than maxLength are cut to maxLength characters followed by "...".
        /// </summary>
        public static string ReduceText(string text, int maxLength)
        {
            if (text.Length <= maxLength)
            {
                return text;
            }
            return text.Substring(0, maxLength) + "...";
        }
    }
}
