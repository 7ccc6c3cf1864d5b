// Stand-in for Lottie.Forms' AnimationView: a view that names its animation file (a platform renderer
// would draw and play it).
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public string Animation { get; set; }

        public bool AutoPlay { get; set; }

        public bool Loop { get; set; }

        public void Play()
        {
        }

        public void Pause()
        {
        }
    }
}
