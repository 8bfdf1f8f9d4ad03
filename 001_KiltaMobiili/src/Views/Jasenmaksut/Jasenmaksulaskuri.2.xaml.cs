using KiltaMobiili.BasePages;

namespace KiltaMobiili.Views.Jasenmaksut
{
    public partial class Jasenmaksulaskuri : BaseContentPage
    {
    }
}
