/*
 * Holds application-wide static state and helpers: import and file counters, IdAngajator, the
 * culture used for number parsing, validators for CNP checksums, IBANs and character sets, text
 * cleanup, an HTML table export and two file splitters. Every member is static, and the shared
 * fields are plain statics with no locking, so their values last for the life of the application.
 * CurrentCultureInfo starts as null and has to be assigned before checkDoubleFormat, the separator
 * getters or splitFileSizeAndRows depend on it. ISIBAN chains IsNumeric, ISCountrycode,
 * IBANCleaner and Modulo into a mod-97 check, and splitFileSizeAndRows calls
 * GeneralUtilSQLite.calcSemnatura for the signature it appends to each piece.
 */
using DALSALIX;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace EldeVik {

    class GlobalClass {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly string noData = "Nu exista date";
        private static readonly string appVersion = "versiunea 2.0";
        /// <summary>
        /// isAngajatorCNPAS uppercases before comparing with the old value, so any letter case
        /// matches it, but it matches the new value only exactly and case-sensitively.
        /// </summary>
        private static readonly string oldValueForCNPAS = "CNPAS";
        private static readonly string newValueForCNPAS = "Casa de pensii";

        /// <summary>
        /// These counters have no logic of their own: they change only through the static setters
        /// below and keep their last value until some caller assigns a new one.
        /// </summary>
        private static int nrImportedPlatiRows = 0;
        private static int nrImportedAngajatiRows = 0;
        private static int nrArhivaRows = 0;
        private static int nrFilesRows = 0;
        private static int nrFilesLength = 0;
        /// <summary>
        /// This stays null until assigned. With null, checkDoubleFormat falls back to the thread's
        /// current culture, while getDecimalSeparator and getGroupSeparator throw
        /// NullReferenceException.
        /// </summary>
        private static CultureInfo currentCultureInfo = null;
        private static int idAngajator = 0;

        public static string NoData {
            get { return noData; }
        }
        public static string AppVersion {
            get { return appVersion; }
        }
        public static string OldValueForCNPAS {
            get { return GlobalClass.oldValueForCNPAS; }
        }
        public static string NewValueForCNPAS {
            get { return GlobalClass.newValueForCNPAS; }
        }

        public static int NrFilesLength {
            get { return nrFilesLength; }
            set { nrFilesLength = value; }
        }
        public static CultureInfo CurrentCultureInfo {
            get { return currentCultureInfo; }
            set { currentCultureInfo = value; }
        }
        public static int NrImportedPlatiRows {
            get { return GlobalClass.nrImportedPlatiRows; }
            set { GlobalClass.nrImportedPlatiRows = value; }
        }
        public static int NrImportedAngajatiRows {
            get { return GlobalClass.nrImportedAngajatiRows; }
            set { GlobalClass.nrImportedAngajatiRows = value; }
        }
        public static int NrFilesRows {
            get { return nrFilesRows; }
            set { nrFilesRows = value; }
        }
        public static int NrArhivaRows {
            get { return GlobalClass.nrArhivaRows; }
            set { GlobalClass.nrArhivaRows = value; }
        }
        public static int IdAngajator {
            get { return GlobalClass.idAngajator; }
            set { GlobalClass.idAngajator = value; }
        }

        /// <summary>
        /// Deletes each file directly inside the executable's folder whose name begins with
        /// fileLike, using the culture-sensitive, case-sensitive StartsWith, so an empty prefix
        /// matches every file. A file that cannot be deleted is logged at debug level and skipped,
        /// so callers get no failure signal, while errors from listing the folder still propagate.
        /// </summary>
        public static void clearFolder(String fileLike) {
            String path = Path.GetDirectoryName(Application.ExecutablePath);
            DirectoryInfo di = new DirectoryInfo(path);
            foreach (FileInfo file in di.GetFiles()) {
                if (file.Name.StartsWith(fileLike)) {
                    try {
                        file.Delete();
                    } catch (Exception ioex) {
                        log.Debug("error delete:" + ioex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Checks a 13-character string by weighting its first twelve digits with
        /// 2,7,9,1,4,6,3,5,8,2,7,9, taking the sum modulo 11 and comparing the result with the last
        /// character; a remainder of 10 requires the last character to be 1.
        /// </summary>
        public static bool CNPValidator(String cnp) {
            try {
                if (cnp.Length != 13) {
                    return false;
                }

                // Each character goes through Int32.Parse, so a non-digit among the first twelve
                // throws and the catch turns that into false, as it also does for a null argument.
                // Example: 123456789012 gives 2+14+27+4+20+36+21+40+72+0+7+18 = 261.
                int suma = Int32.Parse(cnp[0].ToString()) * 2 +
                            Int32.Parse(cnp[1].ToString()) * 7 +
                            Int32.Parse(cnp[2].ToString()) * 9 +
                            Int32.Parse(cnp[3].ToString()) +
                            Int32.Parse(cnp[4].ToString()) * 4 +
                            Int32.Parse(cnp[5].ToString()) * 6 +
                            Int32.Parse(cnp[6].ToString()) * 3 +
                            Int32.Parse(cnp[7].ToString()) * 5 +
                            Int32.Parse(cnp[8].ToString()) * 8 +
                            Int32.Parse(cnp[9].ToString()) * 2 +
                            Int32.Parse(cnp[10].ToString()) * 7 +
                            Int32.Parse(cnp[11].ToString()) * 9;

                // Continuing the example, 261 % 11 = 8, so 1234567890128 validates and any other
                // final character fails.
                int cifraControl = suma % 11;
                bool valid = false;
                // The last character is compared as text, so a non-digit in thirteenth place
                // simply fails instead of throwing.
                if ((cifraControl < 10 && cifraControl.ToString() == cnp[12].ToString()) || (cifraControl == 10 && cnp[12] == '1')) {
                    valid = true;
                }
                return valid;
            } catch (Exception e) {
                // Failures go to the console rather than the log before the method returns false.
                Console.WriteLine(e.ToString());
                return false;
            }
        }


        /// <summary>
        /// Validates an IBAN with the mod-97 check. It strips spaces, splits off the two-letter
        /// country code and the two check digits, appends the country code and 00 to the remaining
        /// part, and turns letters into numbers. The check digits must then equal 98 minus the
        /// remainder.
        /// </summary>
        public static bool ISIBAN(String iban) {
            try {
                /* Remove any spaces from the IBAN */
                String ibanNoSpaces = iban.Replace(" ", "");

                // Lengths outside 5 to 34 are rejected after the spaces are removed and before any
                // Substring call, so the fixed offsets below always fit.
                if (ibanNoSpaces.Length > 34 || ibanNoSpaces.Length < 5) {
                    return false;
                }
                /* Move the four initial characters to the end of the string */
                /* Replace each letter in the string with two digits, thereby expanding the string, where A = 10, B = 11, ..., Z = 35 */
                /* Interpret the string as a decimal integer and compute the remainder of that number on division by 97 */

                /* Check the length is correct for the country */
                String myCounCode = ibanNoSpaces.Substring(0, 2).ToUpper();
                String myCheckDigit = ibanNoSpaces.Substring(2, 2).ToUpper();
                String myIBAN = ibanNoSpaces.Substring(4).ToUpper();

                // The check digits must parse as an int because the final comparison parses them
                // again.
                if (!IsNumeric(myCheckDigit)) {
                    return false;
                }

                // ISCountrycode accepts only RO, so IBANs from any other country fail here
                // whatever their checksum.
                if (!ISCountrycode(myCounCode)) {
                    return false;
                }

                // Putting the country code after the account part and zeroing the check digits
                // turns the check into a direct comparison: the expected check value is 98 minus
                // (number mod 97).
                String newIban = myIBAN + myCounCode + "00";

                // The parts were uppercased above, so every letter left is A to Z and becomes two
                // digits.
                String target = IBANCleaner(newIban);

                if ((98 - Modulo(target, 97)) != Int32.Parse(myCheckDigit)) {
                    return false;
                }
                return true;
            } catch (Exception) {
                return false;
            }
        }
        /// <summary>
        /// The code is uppercased before matching, so ro and Ro pass as well. Every other code
        /// fails, including valid-looking two-letter ones.
        /// </summary>
        private static bool ISCountrycode(String code) {
            if (code.Length != 2) {
                return false;
            }
            code = code.ToUpper();

            String[] sCountries = { "RO" };
            if (Array.IndexOf(sCountries, code) == -1) {
                return false;
            }
            return true;

        }


        /// <summary>
        /// Computes the remainder of a decimal digit string of any length by long division, so a
        /// number far beyond int range never has to be parsed whole. sModulusTemp carries the
        /// running remainder, and the window from i to j grows one digit at a time until the
        /// carried remainder plus the window reaches iDivider. Example for 12345 mod 97: 123 leaves
        /// 26, 264 leaves 70, 705 leaves 26, and 26 is returned.
        /// </summary>
        private static int Modulo(String sModulus, int iDivider) {
            int i = 0, j, iNumber, iRemain;
            String sModulusTemp = "";
            String sModulusResult = "";

            j = 0;
            while (j <= sModulus.Length - 1) {
                // The parsed value is the carried remainder, which is below iDivider, followed by
                // the window digits, so it stays small enough for Int32.
                iNumber = Int32.Parse(sModulusTemp + sModulus.Substring(i, j - i + 1));
                if (iNumber >= iDivider) {
                    iRemain = iNumber / iDivider;
                    // Removing the largest multiple of iDivider leaves the new remainder, which
                    // becomes the text prefix of the next window.
                    iNumber = iNumber - (iRemain * iDivider);
                    sModulusTemp = iNumber.ToString();
                    sModulusResult += iRemain.ToString();
                    // The next window starts right after the digits just consumed.
                    i = j + 1; //MOVE WINDOW
                    j = i; //RETURN TO LOOP
                } else {
                    if (sModulusResult != "") {
                        sModulusResult += "0";
                    }
                    j++; //NEXT NUMBER
                }
            }

            // Digits still in the window when the loop ends stayed below iDivider and were never
            // reduced, so they are appended to the carried remainder. Example: for 9705, 97 leaves
            // 0, then 0 and 5 remain, and 005 parses to 5.
            if (i <= sModulus.Length) {
                sModulusTemp += sModulus.Substring(i);
            }

            return Int32.Parse(sModulusTemp);
        }

        private static String IBANCleaner(String sIBAN) {
            for (int i = 'A'; i <= 'Z'; i++) {
                // i - 64 + 9 maps A (65) to 10 and Z (90) to 35, so each uppercase letter becomes
                // two digits; lowercase letters are left as they are.
                int iNumber = i - 64 + 9;
                String sLetter = ((char)i).ToString();
                sIBAN = sIBAN.Replace(sLetter, iNumber.ToString());
            }
            return sIBAN;
        }

        /// <summary>
        /// Returns true for any string int.Parse accepts under the current culture, which includes
        /// a leading sign and surrounding whitespace. Null, empty, non-numeric or out-of-range text
        /// returns false.
        /// </summary>
        public static bool IsNumeric(string value) {
            try {
                int.Parse(value);
                return (true);
            } catch {
                return (false);
            }
        }

        /// <summary>
        /// Check if provided string is alphanumeric and punctuation
        /// </summary>
        /// <param name="str">Input string</param>
        /// <returns>TRUE/FALSE</returns>
        public static bool IsAlphaNumPunct(string str) {
            if (String.IsNullOrEmpty(str))
                return false;

            for (int i = 0; i < str.Length; i++) {
                // Whitespace is always allowed, so a string made only of spaces passes.
                // Char.IsLetter and Char.IsNumber accept any Unicode letter or numeric character,
                // accented ones included, not just ASCII.
                if (!Char.IsWhiteSpace(str[i]) && !Char.IsLetter(str[i]) && !Char.IsNumber(str[i]) && !Char.IsPunctuation(str[i])) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Check if provided string is alphanumeric only
        /// </summary>
        /// <param name="str">Input string</param>
        /// <returns>TRUE/FALSE</returns>
        public static bool IsAlphaNum(string str) {
            if (String.IsNullOrEmpty(str))
                return false;

            for (int i = 0; i < str.Length; i++) {
                // This is the same scan without punctuation; symbols such as + or $ fail here and
                // in IsAlphaNumPunct.
                if (!Char.IsWhiteSpace(str[i]) && !Char.IsLetter(str[i]) && !Char.IsNumber(str[i])) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Check if provided string is alphabetic only
        /// </summary>
        /// <param name="str">Input string</param>
        /// <returns>TRUE/FALSE</returns>
        public static bool IsAlpha(string str) {
            if (String.IsNullOrEmpty(str))
                return false;

            for (int i = 0; i < str.Length; i++) {
                // Digits are rejected here, but input made only of whitespace still returns true.
                if (!Char.IsWhiteSpace(str[i]) && !Char.IsLetter(str[i])) {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns true when text holds only whitespace, and then sets textNoSpace to an empty
        /// string; otherwise textNoSpace is text unchanged, with no trimming. An empty string
        /// counts as all whitespace, and null throws because Length is read.
        /// </summary>
        public static bool isAllWhiteSpace(string text, out string textNoSpace) {
            textNoSpace = text;
            bool isWhiteSpace = true;
            for (int i = 0; i < text.Length; i++) {
                if (!Char.IsWhiteSpace(text[i])) {
                    isWhiteSpace = false;
                }
            }
            if (isWhiteSpace) {
                textNoSpace = "";
            }
            return isWhiteSpace;
        }

        /// <summary>
        /// Accepts only ASCII letters, space, hyphen, period, colon and semicolon, so digits and
        /// accented letters fail. The whole string is scanned even after a bad character, and an
        /// empty string returns true. removeDiacritics applies the same set when
        /// eliminaDiacriticeExplicatii is set, but it replaces the other characters with spaces
        /// instead of failing.
        /// </summary>
        public static bool validareCaractereCampExplicatii(string text) {
            bool isCorrect = true;
            for (int i = 0; i < text.Length; i++) {
                if (!((text[i] >= 'A' && text[i] <= 'Z') || (text[i] >= 'a' && text[i] <= 'z') || (text[i] == ' ') || (text[i] == '-') || (text[i] == '.') || (text[i] == ':') || (text[i] == ';'))) {
                    isCorrect = false;
                }
            }
            return isCorrect;
        }

        /// <summary>
        /// Returns true when the text RNCB appears anywhere in iban, matched case-sensitively and
        /// without regard to its position.
        /// </summary>
        public static bool checkIbanSOLVENOR(string iban) {
            if (iban.Contains("RNCB"))
                return true;
            return false;

        }

        /// <summary>
        /// Parses with NumberStyles.Number, which allows group separators, a leading or trailing
        /// sign and surrounding spaces, but not currency symbols or exponents. On success the value
        /// is rounded to two decimals away from zero, so 2.125 becomes 2.13; on failure result is
        /// 0.
        /// </summary>
        public static bool checkDoubleFormat(String suma, out double result) {
            var success = Double.TryParse(suma, NumberStyles.Number, CurrentCultureInfo, out result);
            if (success) {
                result = Math.Round(result, 2, MidpointRounding.AwayFromZero);
            }
            return success;
        }

        /// <summary>
        /// Returns only the first character of the culture's separator string, and it reads
        /// CurrentCultureInfo, which must already be set.
        /// </summary>
        public static char getDecimalSeparator() {
            return CurrentCultureInfo.NumberFormat.NumberDecimalSeparator.ToCharArray()[0];
        }
        public static char getGroupSeparator() {
            return CurrentCultureInfo.NumberFormat.NumberGroupSeparator.ToCharArray()[0];
        }

        public static bool isAngajatorCNPAS(DALSALIX.Angajator angajator) {
            return (angajator.TipSpecial.Valoare.ToUpper().Equals(oldValueForCNPAS)) || (angajator.TipSpecial.Valoare.Equals(newValueForCNPAS));
        }

        /// <summary>
        /// Builds an HTML page with a single bordered table. Each row of tableHeader supplies one
        /// column title from its first column. That row count also sets how many columns are read
        /// from each tableBody row, so every body row needs at least that many columns or indexing
        /// throws.
        /// </summary>
        public static String transfomExcelInHtml(String title, DataTable tableHeader, DataTable tableBody) {

            StringBuilder htmlContent = new StringBuilder();

            htmlContent.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\"      \"http://www.w3.org/TR/html4/strict.dtd\">");
            htmlContent.Append("<html>");
            htmlContent.Append("<title>" + title + "</title>");
            htmlContent.Append("<body>");
            htmlContent.Append("<table style=\"border:1px solid black; border-collapse:collapse;\">");
            htmlContent.Append("<tr>");
            for (int i = 0; i < tableHeader.Rows.Count; i++) {
                htmlContent.Append("<th style=\"border-right:1px solid black;border-top:1px solid black;\">" + tableHeader.Rows[i][0].ToString() + "</th>");
            }
            htmlContent.Append("</tr>");


            for (int i = 0; i < tableBody.Rows.Count; i++) {
                htmlContent.Append("<tr>");
                for (int t = 0; t < tableHeader.Rows.Count; t++) {
                    htmlContent.Append("<td style=\"border-right:1px solid black;border-top:1px solid black;\">" + tableBody.Rows[i][t].ToString() + "</td>");
                }
                htmlContent.Append("</tr>");
            }

            htmlContent.Append("</body>");
            htmlContent.Append("</table>");
            htmlContent.Append("</html>");

            return htmlContent.ToString();
        }

        /// <summary>
        /// Splits a file larger than maxFileSize bytes into pieces named name_0.ext, name_1.ext and
        /// so on in destFileLocation, each ending on a line break. Returns false and writes nothing
        /// when the file is not larger than the limit.
        /// </summary>
        public static bool splitFile(string sourceFileName, int maxFileSize, string destFileLocation) {
            bool retVal = true;
            byte[] buf = new byte[maxFileSize];
            List<byte> extraBuf = new List<byte>();

            using (Stream sourceFileStream = File.OpenRead(sourceFileName)) {
                if (sourceFileStream.Length > maxFileSize) {
                    // Split the file.
                    int currFileIndex = 0;
                    while (sourceFileStream.Position < sourceFileStream.Length) {
                        string destFileName = Path.Combine(destFileLocation,
                          Path.GetFileNameWithoutExtension(sourceFileName));
                        destFileName += "_" + currFileIndex.ToString() +
                                Path.GetExtension(sourceFileName);

                        using (Stream destFileStream =
                            File.Create(destFileName)) {
                            // Write from source to dest up to max size.
                            int read = 0;
                            // Stream.Read may return fewer bytes than requested, so the loop keeps
                            // reading until the buffer is full or the source ends.
                            while (read < maxFileSize) {
                                int chunkRead =
                                    sourceFileStream.Read(buf, read,
                                            maxFileSize - read);
                                if (chunkRead == 0) {
                                    break;
                                }
                                read += chunkRead;
                            }

                            // Append any bytes in the buf 
                            // until we get to "\r\n"
                            byte lastByteRead = buf[maxFileSize - 1];
                            while (lastByteRead != (byte)'\n') {
                                // Get the next byte and add to the extra list.
                                int nextByte =
                                  sourceFileStream.ReadByte();
                                if (nextByte == -1) {
                                    // We're at the end of the source file.
                                    break;
                                }

                                lastByteRead = (byte)nextByte;
                                // The newline itself goes into extraBuf, so it stays with the
                                // current piece.
                                extraBuf.Add(lastByteRead);
                            }

                            // Write out the dest file.
                            destFileStream.Write(buf, 0, read);

                            // Write out any extra bytes we had to read past.
                            if (extraBuf.Count > 0) {
                                destFileStream.Write(extraBuf.ToArray(),
                                    0, extraBuf.Count);
                            }
                            // extraBuf is shared across pieces and has to be cleared here, or its
                            // bytes would be written again into the next piece.
                            extraBuf.Clear();
                        }

                        currFileIndex++;
                    }
                } else {
                    retVal = false;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Splits a text file that has more than maxFileRows lines or at least maxFileSize ASCII
        /// bytes, writing the pieces next to the source and reporting each piece's file name and
        /// row count in fileNameList. When semnatura is set, each piece reserves room for a
        /// four-row signature from GeneralUtilSQLite.calcSemnatura. Returns true after splitting;
        /// otherwise it records the source with fileRows - 1 rows and returns false.
        /// </summary>
        public static bool splitFileSizeAndRows(string sourceFileName, int maxFileSize, int maxFileRows, string destFileLocation, bool semnatura,
            string startWith, string endWith, double sumaTotal, out Dictionary<String, int> fileNameList) {
            bool retVal = true;
            fileNameList = new Dictionary<string, int>();
            int fileRows = File.ReadAllLines(sourceFileName).Length;
            // The whole-file size includes line-break bytes, while the per-piece size below counts
            // only line text.
            int fileSize = System.Text.ASCIIEncoding.ASCII.GetBytes(File.ReadAllText(sourceFileName)).Length;
            //calculate semnatura
            String semnatura_string = "";
            if (semnatura) {
                semnatura_string = GeneralUtilSQLite.calcSemnatura(sourceFileName, sumaTotal, currentCultureInfo);
            }
            int semnaturaSize = System.Text.ASCIIEncoding.ASCII.GetBytes(semnatura_string).Length;
            log.Debug("semnaturaSize:" + semnaturaSize);
            int semnaturaRows = 0;
            if (semnatura) {
                semnaturaRows = 4;
            }
            using (System.IO.StreamReader sourceFileStream = File.OpenText(sourceFileName)) {
                if (fileRows > maxFileRows || fileSize >= maxFileSize) {
                    // The counters start with the signature's size and rows, so the limits apply
                    // to the piece and its signature together.
                    int currFileSize = semnaturaSize;
                    int currFileRows = semnaturaRows;
                    int currFileIndex = 1;
                    String lineRead = "";
                    // The first piece is the source path with _1 appended; File.AppendText adds to
                    // an existing file of that name instead of replacing it.
                    String destFileName = Path.GetDirectoryName(sourceFileName) + Path.DirectorySeparatorChar + Path.GetFileName(sourceFileName) + "_1";
                    StreamWriter destFileStream =
                           File.AppendText(destFileName);
                    while ((lineRead = sourceFileStream.ReadLine()) != null) {
                        currFileSize += System.Text.ASCIIEncoding.ASCII.GetBytes(lineRead).Length;
                        currFileRows++;
                        // The line that crosses a limit is not written to the current piece; it
                        // opens the next one.
                        if (currFileSize >= maxFileSize || currFileRows > maxFileRows) {
                            //calculeaza semnatura pentru fisierul ce vrei si scrie-o inainte de a inchide fisierul
                            if (semnatura) {
                                // The writer is closed so that calcSemnatura reads the piece as
                                // written, then reopened to append the signature.
                                destFileStream.Close();
                                semnatura_string = GeneralUtilSQLite.calcSemnatura(destFileName, sumaTotal, currentCultureInfo);
                                semnaturaSize = System.Text.ASCIIEncoding.ASCII.GetBytes(semnatura_string).Length;
                                log.Debug("semnaturaSize:" + semnaturaSize);
                                destFileStream = File.AppendText(destFileName);
                            }
                            if (semnaturaSize > 0) {
                                destFileStream.Write(semnatura_string);
                            }
                            if (!fileNameList.ContainsKey(Path.GetFileName(destFileName))) {
                                if (currFileIndex == 1) {
                                    // Stored counts exclude the signature rows and the line that
                                    // overflowed, and the first piece drops one more row. Example
                                    // with maxFileRows 3, no signature and lines L1 to L7: piece
                                    // _1 holds L1 to L3 and is recorded as 2, the next holds L4 to
                                    // L6 and is recorded as 3, and the last holds L7 and is
                                    // recorded as 1.
                                    fileNameList.Add(Path.GetFileName(destFileName), currFileRows - semnaturaRows - 2);
                                } else {
                                    fileNameList.Add(Path.GetFileName(destFileName), currFileRows - semnaturaRows - 1);
                                }
                            }
                            currFileIndex++;
                            int newValue = 0;
                            String filenameToRead = Path.GetFileName(sourceFileName);
                            // Pieces after the first continue the source's number: the second is
                            // derived from the source name and each later one from the previous
                            // piece. The name must be startWith, digits, endWith, or an exception
                            // is thrown. Example: startWith P, endWith .txt and source P41.txt
                            // give P41.txt_1, then P42.txt, then P43.txt.
                            if (currFileIndex > 2) {
                                filenameToRead = Path.GetFileName(destFileName);
                            }

                            if (filenameToRead.Equals("")) {
                                // An empty file name yields the number 1.
                                newValue++;
                            } else {
                                newValue = Convert.ToInt32(filenameToRead.Substring(startWith.Length, filenameToRead.Length - endWith.Length - startWith.Length)) + 1;
                            }
                            destFileName = Path.GetDirectoryName(sourceFileName) + Path.DirectorySeparatorChar + startWith + newValue + endWith;
                            destFileStream.Close();
                            destFileStream = File.AppendText(destFileName);
                            // Write the line
                            destFileStream.Write(lineRead);
                            // The counters restart with the carried-over line, plus the signature
                            // reserve when semnatura is set.
                            currFileSize = System.Text.ASCIIEncoding.ASCII.GetBytes(lineRead).Length;
                            currFileRows = 1;
                            if (semnatura) {
                                currFileSize += semnaturaSize;
                                currFileRows += semnaturaRows;
                            }
                        } else {
                            // The first line in a piece is written bare and each later line gets a
                            // leading CRLF, so no piece ends with a line break.
                            if (currFileRows == semnaturaRows + 1) {
                                destFileStream.Write(lineRead);
                            } else {
                                destFileStream.Write("\r\n" + lineRead);
                            }
                        }

                    }
                    // The last piece's count keeps every row it holds, because no overflowing line
                    // was read into it.
                    if (!fileNameList.ContainsKey(Path.GetFileName(destFileName))) {
                        fileNameList.Add(Path.GetFileName(destFileName), currFileRows - semnaturaRows);
                    }
                    //scrie semnatura in ultimul split (sau in fisier daca este unul singur)
                    if (semnaturaSize > 0) {
                        destFileStream.Write(semnatura_string);
                    }
                    destFileStream.Close();
                } else {
                    fileNameList.Add(Path.GetFileName(sourceFileName), fileRows - 1);
                    retVal = false;
                }
            }
            return retVal;
        
        }


        /// <summary>
        /// Replaces &amp; with si and the listed breve, circumflex, comma-below and cedilla letters
        /// with plain ASCII letters. Each flag then turns every remaining disallowed character into
        /// a space. Null or empty input returns an empty string.
        /// </summary>
        public static string removeDiacritics(string value, bool eliminaDiacriticeNumePrenume, bool eliminaDiacriticeExplicatii) {
            if (value != null && value.Length > 0) {
                value = value.Replace("&", "si");
                value = value.Replace("Ă", "A");
                value = value.Replace("Ã", "A");
                value = value.Replace("ă", "a");
                value = value.Replace("ã", "a");
                value = value.Replace("Â", "A");
                value = value.Replace("â", "a");
                value = value.Replace("Î", "I");
                value = value.Replace("î", "i");
                value = value.Replace("Ş", "S");
                value = value.Replace("Ș", "S");
                value = value.Replace("ş", "s");
                value = value.Replace("ș", "s");
                value = value.Replace("Ţ", "T");
                value = value.Replace("Ț", "T");
                value = value.Replace("ţ", "t");
                value = value.Replace("ț", "t");
                // Only this name pass trims. Its allowed set is ASCII letters, space, hyphen and
                // period, so digits become spaces too: Ab-Cd2 becomes Ab-Cd followed by a space.
                if (eliminaDiacriticeNumePrenume && !String.IsNullOrEmpty(value)) {
                    value = value.Trim();
                    for (int i = 0; i < value.Length; i++) {
                        if (!((value[i] >= 'A' && value[i] <= 'Z') || (value[i] >= 'a' && value[i] <= 'z') || (value[i] == ' ') || (value[i] == '-') || (value[i] == '.'))) {
                            // Replace(char, char) swaps every occurrence of that character at once
                            // and keeps the length, so the index stays valid for the rest of the
                            // scan.
                            value = value.Replace(value[i], ' ');
                        }
                    }
                }
                // When both flags are set this runs after the name pass; its set also keeps colon
                // and semicolon, like validareCaractereCampExplicatii.
                if (eliminaDiacriticeExplicatii && !String.IsNullOrEmpty(value)) {
                    for (int i = 0; i < value.Length; i++) {
                        if (!((value[i] >= 'A' && value[i] <= 'Z') || (value[i] >= 'a' && value[i] <= 'z') || (value[i] == ' ') || (value[i] == '-') || (value[i] == '.') || (value[i] == ':') || (value[i] == ';'))) {
                            value = value.Replace(value[i], ' ');
                        }
                    }
                }
                value = value.Replace("ţ", "t");
            } else {
                value = "";
            }
            return value;
        }
        /// <summary>
        /// Keeps only digits, commas and periods in their original order, so signs, spaces and
        /// other characters vanish: -1 234,50 becomes 1234,50. Null throws.
        /// </summary>
        public static String tranformToNumber(String value) {
            String newvalue = "";
            for (int i = 0; i < value.Length; i++) {
                if ((value[i] >= '0' && value[i] <= '9') || value[i] == ',' || value[i] == '.') {
                    newvalue += value[i];
                }
            }
            return newvalue;
        }
    }
}
