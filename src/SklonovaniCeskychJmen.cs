using System;
using System.Linq;

namespace ISIM
{
    /// <summary>
    /// Produces the Czech vocative of a name, e.g. "jan novák" becomes "Jane Nováku".
    /// </summary>
    class SklonovaniCeskychJmen
    {
        private struct Jmeno
        {
            public string Pojmenovani;
            public string OsloveneJmeno;

            public Jmeno(string jmeno, string osloveneJmeno)
            {
                this.Pojmenovani = jmeno;
                this.OsloveneJmeno = osloveneJmeno;
            }
            /// <summary>
            /// One-argument form: the word has the same form in both fields, so it is returned
            /// unchanged.
            /// </summary>
            public Jmeno(string jmeno)
            {
                this.OsloveneJmeno = jmeno;
                this.Pojmenovani = jmeno;
            }
        }

        /// <summary>
        /// Exceptions are checked before any ending rule. Matching is exact and case-sensitive
        /// after the first letter is upper-cased. The repeated "Dilema" is harmless because the
        /// first match wins.
        /// </summary>
        private Jmeno[] vyjimky = new Jmeno[] {
            new Jmeno("Zeus", "Zeusi"),
            new Jmeno("Petr","Petře"),
            new Jmeno("Drama"),
            new Jmeno("Téma"),
            new Jmeno("Schéma"),
            new Jmeno("Dilema"),
            new Jmeno("Astma"),
            new Jmeno("Aroma"),
            new Jmeno("Dilema"),
            new Jmeno("Klima"),
            new Jmeno("Panorama"),
            new Jmeno("Paradigma"),
            new Jmeno("Trauma"),
            new Jmeno("Plazma"),
            new Jmeno("František", "Františku")
        };

        public string Sklonuj(string slovo)
        {
            // Splits on single spaces and declines each word. An empty piece from a double space
            // comes back empty, so the spacing is kept.
            if (slovo.IndexOf(' ') != -1) // víc slov, sklonujem každý zvlášť
            {
                string[] vse = slovo.Split(' ');
                string[] nove = new string[vse.Length];
                for (int i = 0; i < nove.Length; i++)
                    nove[i] = Sklonuj(vse[i]);
                return String.Join(" ", nove);
            }
            else if (String.IsNullOrEmpty(slovo) || slovo.Trim().Length < 1)
                return string.Empty;
            else
            {
                slovo = slovo.Trim(); // odstraníme mezery po i před jménem
                int c = slovo.Length-1;
                // Only the first letter is upper-cased. c is the index of the last character.
                slovo = slovo[0].ToString().ToUpper() + slovo.Substring(1, c); // nastavíme velké první písmeno
                // FirstOrDefault over a struct array never yields null. When nothing matches it
                // returns a default Jmeno with null fields, which is why OsloveneJmeno is checked
                // against null below.
                Jmeno? nalezeneSlovo = vyjimky.FirstOrDefault(j => j.Pojmenovani == slovo);

                // pokud je to některá z výjimek
                if (nalezeneSlovo != null && nalezeneSlovo.Value.OsloveneJmeno != null)
                    return nalezeneSlovo.Value.OsloveneJmeno;
                else if (slovo.Length > 3 && slovo.Substring(slovo.Length - 3) == "ová")
                    return slovo;
                else
                {
                    string vysledek = slovo;

                    // A one-character word would index slovo[-1] in the checks below.
                    if (c < 1) // jednopísmenné slovo se nemění
                        return vysledek;

                    // Two-letter endings are tested before single-letter ones, e.g. "Marek" hits
                    // "ek" and becomes "Marku" before the plain 'k' rule. Female "-ová" names were
                    // already returned unchanged above, ahead of the "á" → "o" rule.
                    if(slovo[c-1] == 'u' && slovo[c] == 'm') // končí na "um" -> nemění se
                        return vysledek;

                    if (slovo[c-1] == 'o' && slovo[c] == 'n') // končí na "on" -> nemění se
                        return vysledek;

                    if (slovo[c-1] == 'i' && slovo[c] == 'a') // končí na "ia" -> mění se na "ie"
                        vysledek = slovo.Substring(0, c - 1) + "ie";

                    else if (slovo[c - 1] == 'í' && slovo[c] == 'a') // končí na "ía" -> mění se na "íe"
                        vysledek = slovo.Substring(0, c - 1) + "íe";

                    else if (slovo[c - 1] == 'e' && slovo[c] == 'c') // končí na "ec" -> mění se na "če"
                        vysledek = slovo.Substring(0, c - 1) + "če";

                    else if (slovo[c - 1] == 'e' && slovo[c] == 'k') // končí na "ek" -> mění se na "ku"
                        vysledek = slovo.Substring(0, c - 1) + "ku";

                    else if (slovo[c - 1] == 'c' && slovo[c] == 'h') // končí na "ch" -> mění se na "chu"
                        vysledek += "u";

                    else if (slovo[c] == 'a' || slovo[c] == 'á') // končí na "a", "á" -> mění se na "a", "á" -> "o"
                        vysledek = slovo.Substring(0, c) + "o";

                    else if (slovo[c] == 'ž' || slovo[c] == 'l' || slovo[c] == 'j' || slovo[c] == 's' ||
                        slovo[c] == 'š' || slovo[c] == 'c' || slovo[c] == 'č' ||
                        slovo[c] == 'x' || slovo[c] == 'z')
                        vysledek += "i";

                    else if (slovo[c] == 'n' || slovo[c] == 't' || slovo[c] == 'b' || slovo[c] == 'd' ||
                        slovo[c] == 'ď' || slovo[c] == 'f' || slovo[c] == 't' || slovo[c] == 'n' ||
                        slovo[c] == 'ň' || slovo[c] == 'p' || slovo[c] == 'm' || slovo[c] == 'v' ||
                        slovo[c] == 'w' || slovo[c] == 'r')
                        vysledek += "e";

                    else if (slovo[c] == 'k' || slovo[c] == 'g')
                        vysledek += "u";

                    else if (slovo[c] == 'é') // končí na "é" -> mění se na "é" => "e"
                        vysledek = slovo.Substring(0, c) + "e";

                    else if (slovo[c] == 'ó' || slovo[c] == 'ň') // končí na "ó", "ň" -> mění se na "ó", "ň" => "o"
                        vysledek = slovo.Substring(0, c) + "o";

                    // Endings matched by no rule, such as i, o, u or y, are returned unchanged.
                    return vysledek;
                }
            }
        }
    
    }
}
