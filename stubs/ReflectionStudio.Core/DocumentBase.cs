// Stand-in for the ReflectionStudio framework's DocumentBase, the base of the documents that the
// report shell opens; the framework is not part of this project.
using System.Collections.Generic;
using System.Windows.Controls;

namespace ReflectionStudio.Components.UserControls
{
    public class DocumentBase : UserControl
    {
        public DatePicker dateChooser;

        public string Title { get; set; }

        public virtual void SetUp(Dictionary<string, object> dicParamater)
        {
        }
    }
}
