// Stand-in for Lottie.Forms' AnimationView: a view that names its animation file and keeps whether
// it plays (a platform renderer would draw it).
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public string Animation { get; set; }

        public bool AutoPlay { get; set; }

        public bool Loop { get; set; }

        public bool IsPlaying { get; private set; }

        public void Play()
        {
            IsPlaying = true;
        }

        public void Pause()
        {
            IsPlaying = false;
        }
    }
}
