/*
 * A phone page with no logic of its own beyond loading its markup view.
 */
using Microsoft.Phone.Controls;

namespace ShakeToLottery
{
    public partial class Schedule : PhoneApplicationPage
    {
        public Schedule()
        {
            InitializeComponent();
        }
    }
}
