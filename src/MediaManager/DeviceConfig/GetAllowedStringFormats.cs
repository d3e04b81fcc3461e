/*
 * A one-way value converter that builds the list of format strings offered for a rule attribute,
 * chosen by the CLR type of the attribute's file attribute. int gets zero-padding patterns.
 * DateTime gets date and/or time patterns, depending on whether the alias contains "DATE" or
 * "TIME" in any case. string gets three case options. Every other input gets only the empty entry.
 */
using MediaManager.Reorganize;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class GetAllowedStringFormats : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The empty entry comes first and is always present, so non-RuleAttribute input still
            // yields a one-item list.
            var listed = new List<string> { "" };

            if (value is RuleAttribute attribute)
            {
                // A null FileAttribute gives a null type, which matches no branch, so the result
                // is just [""].
                var type = attribute.FileAttribute?.Type;
                if (type == typeof(int))
                {
                    listed.Add("0");
                    listed.Add("00");
                    listed.Add("000");
                    listed.Add("0. ");
                }
                else if (type == typeof(System.DateTime))
                {
                    var isDate = attribute.Alias.ToUpperInvariant().Contains("DATE");
                    var isTime = attribute.Alias.ToUpperInvariant().Contains("TIME");

                    // The three ifs are independent: an alias such as "CreationDateTime" gets the
                    // combined entries, then the date list, then the time list. An alias
                    // containing neither word adds nothing.
                    if (isDate && isTime)
                    {
                        listed.Add("system date time");
                        listed.Add("yyyyMMdd HHmmss");
                        listed.Add("yyyy-MMM-dd hh-mm tt");
                    }

                    if (isDate)
                    {
                        listed.Add("system date");
                        listed.Add("yyyyMMdd");
                        listed.Add("yyyy-MMM-dd");
                        listed.Add("dd MMMM");

                        listed.Add("y");
                        listed.Add("yy");
                        listed.Add("yyyy");

                        listed.Add("M");
                        listed.Add("MM");
                        listed.Add("MMM");
                        listed.Add("MMMM");

                        listed.Add("d");
                        listed.Add("dd");
                        listed.Add("ddd");
                        listed.Add("dddd");
                    }

                    if (isTime)
                    {

                        listed.Add("system time");
                        listed.Add("HHmmss");
                        listed.Add("hh-mm tt");
                        listed.Add("H-mm");

                        listed.Add("H");
                        listed.Add("HH");
                        listed.Add("h tt");
                        listed.Add("hh tt");

                        listed.Add("m");
                        listed.Add("mm");

                        listed.Add("s");
                        listed.Add("ss");

                    }

                }
                else if (type == typeof(string))
                {
                    listed.Add("Aa");
                    listed.Add("AA");
                    listed.Add("aa");
                }

            }
            return listed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack is not supported, so bindings using this converter must not write back.
            throw new NotImplementedException();
        }
    }
}
