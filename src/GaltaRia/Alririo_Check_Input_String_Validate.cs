namespace GaltaRia
{
    static class Alririo_Check_Input_String_Validate
    {
        /// <summary>
        /// Keeps only the digits of the text and holds the number between min and max, so "3a5"
        /// gives "35" and "300" with max 255 gives "255". Text without digits gives "".
        /// </summary>
        public static string Check_Input_String_Validate(string text, int max, int min)
        {
            string digits = "";
            foreach (char c in text ?? "")
            {
                if (c >= '0' && c <= '9')
                    digits += c;
            }
            if (digits == "")
                return "";

            long value;
            if (!long.TryParse(digits, out value) || value > max)
                return max.ToString();
            if (value < min)
                return min.ToString();
            return value.ToString();
        }
    }
}
