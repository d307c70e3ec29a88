/*
 * JSON data shapes for web replies: WebResult wraps a list of items of any type with a code and a
 * message. CompanyInfo describes one company with its name, Qsid, number, logo, customer phone,
 * app channels, province, pinyin, first letter, label and description.
 */
using System.Collections.Generic;

namespace Jalsavan.Sdk
{
    public class WebResult<T>
    {
        public List<T> data { get; set; }

        public string code { get; set; }

        public string msg { get; set; }
    }
    public class CompanyInfo
    {
        public string CompanyName { get; set; }

        public string Qsid { get; set; }

        public string Number { get; set; }

        public string Logo { get; set; }

        public string CustomerPhone { get; set; }

        public string AndroidChannel { get; set; }

        public string IosChannel { get; set; }

        public string Province { get; set; }

        public string CompanyPinyin { get; set; }

        public string FirstLetter { get; set; }

        public string label { get; set; }

        public string Description { get; set; }
    }
}
