/*
 * A NameValueCollection subclass that adds nothing beyond an empty constructor.
 */
using System.Collections.Specialized;


namespace QQZoneApplicantion
{
    public class Expression:NameValueCollection
    {
        public Expression()
        {

        }
    }
}
