/*
 * A page type that adds no members of its own and builds itself only through the two
 * classPageMiddle constructors.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Oblazo
{
    [XmlRootAttribute("classPageNote", Namespace = "", IsNullable = false)]
    public class classPageLinktable : classPageMiddle
    {



        public classPageLinktable()
            : base()
        {

        }

        public classPageLinktable(classPageNote p)
            : base(p)
        {


        }



    }



}
