// Stand-in for Mono.Android's Android.App: Activity (its lifecycle run by the device stand-in),
// Fragment, FragmentManager and FragmentTransaction (a commit runs the fragment lifecycle and adds its
// view to the container), ActivityAttribute and Result.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using StandIn;

namespace Android.App
{
    /// <summary>
    /// Activity and fragment lifecycles are stepped through integer states 0 to 3 by the internal
    /// Perform methods and FragmentManager.MoveTo, which call the virtual callbacks one step at a
    /// time; committed transactions wait in a queue that a posted callback or the activity's start
    /// empties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }

        /// <summary>The activity the device starts (see StandIn.Device.Start).</summary>
        public bool MainLauncher { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public class Activity : Context
    {
        /// <summary>Lifecycle state: 0 new or destroyed, 1 created, 2 started, 3 resumed.</summary>
        internal int State;
        internal bool Finishing;
        internal Action<Result, Intent> ResultTarget;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal readonly FrameLayout Decor;
        internal readonly SimpleMenu OptionsMenu = new SimpleMenu();
        internal bool MenuDirty = true;
        private readonly Window window = new Window();

        public Activity()
        {
            Decor = new FrameLayout(this) { Id = Android.Resource.Id.Content };
            FragmentManager = new FragmentManager(this);
        }

        public FragmentManager FragmentManager { get; }

        public Window Window => window;

        public Intent Intent { get; internal set; }

        public ScreenOrientation RequestedOrientation { get; set; }

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>Closes the activity once the current main-thread work is done.</summary>
        public virtual void Finish()
        {
            if (!Finishing)
            {
                Finishing = true;
                Device.Post(() => Device.Remove(this));
            }
        }

        /// <summary>The stand-in shows no window title.</summary>
        public virtual void SetTitle(int titleId)
        {
        }

        /// <summary>Transitions are not animated.</summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        public void SetContentView(int layoutResID)
        {
            Decor.RemoveAllViews();
            LayoutInflater.Inflate(layoutResID, Decor, true);
        }

        public View FindViewById(int id)
        {
            return Decor.FindViewById(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        /// <summary>Runs the action on the main thread: at once when called there, else queued.</summary>
        public void RunOnUiThread(Action action)
        {
            if (Device.IsMainThread)
            {
                action();
            }
            else
            {
                Device.Post(action);
            }
        }

        public void SetResult(Result resultCode)
        {
            SetResult(resultCode, null);
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        internal void PerformCreate()
        {
            // OnCreate always receives null here, while Android passes the saved Bundle when it
            // recreates an activity.
            OnCreate(null);
            State = 1;
        }

        internal void PerformStart()
        {
            FragmentManager.ExecutePending();
            OnStart();
            State = 2;
            FragmentManager.MoveAll(2);
        }

        internal void PerformResume()
        {
            State = 3;
            FragmentManager.MoveAll(3);
            MenuDirty = true;
        }

        internal void PerformPause()
        {
            FragmentManager.MoveAll(2);
            State = 2;
        }

        internal void PerformStop()
        {
            FragmentManager.MoveAll(1);
            OnStop();
            State = 1;
        }

        internal void PerformDestroy()
        {
            FragmentManager.MoveAll(0);
            State = 0;
        }

        /// <summary>The options menu, built from the fragments that have one when it is out of date.</summary>
        internal SimpleMenu BuildOptionsMenu()
        {
            if (MenuDirty)
            {
                MenuDirty = false;
                OptionsMenu.Clear();
                foreach (var fragment in FragmentManager.Added.Where(f => f.HasOptionsMenu && f.State > 0).ToList())
                {
                    fragment.OnCreateOptionsMenu(OptionsMenu, new MenuInflater());
                }
            }

            return OptionsMenu;
        }

        internal void SelectOptionsItem(IMenuItem item)
        {
            FragmentManager.Added.Where(f => f.HasOptionsMenu).ToList().Any(f => f.OnOptionsItemSelected(item));
        }

        /// <summary>The action bar line of the screen: the options menu items.</summary>
        internal virtual void DescribeActionBar(Screen screen)
        {
            var menu = BuildOptionsMenu();
            if (menu.Items.Count > 0)
            {
                screen.AddLine("Menu: " + string.Join(" ", menu.Items.Select(i => "[" + i.Title + "]")));
                menu.Items.ForEach(i => screen.AddTap(i.Title, () => SelectOptionsItem(i)));
            }
        }
    }

    public class Fragment : Java.Lang.Object
    {
        /// <summary>Lifecycle state as in Activity.State.</summary>
        internal int State;
        internal int ContainerId;
        internal string Tag;
        internal View View;
        internal bool HasOptionsMenu;

        public Activity Activity { get; internal set; }

        public Context Context => Activity;

        public Resources Resources => Activity.Resources;

        public Bundle Arguments { get; set; }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnLowMemory()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        public virtual void StartActivity(Intent intent)
        {
            Activity.StartActivity(intent);
        }

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            Device.StartActivity(intent, (result, data) => OnActivityResult(requestCode, result, data));
        }

        public void SetHasOptionsMenu(bool hasMenu)
        {
            HasOptionsMenu = hasMenu;
            if (Activity != null)
            {
                Activity.MenuDirty = true;
            }
        }

        public bool ShouldShowRequestPermissionRationale(string permission)
        {
            return Device.ShouldShowRationale(permission);
        }

        /// <summary>Asks the device user for each permission; the answer comes as a posted callback.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = permissions.Select(Device.RequestPermission).ToArray();
            Device.Post(() => OnRequestPermissionsResult(requestCode, permissions, results));
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly List<Fragment> Added = new List<Fragment>();
        private readonly Activity activity;
        private readonly List<FragmentTransaction> pending = new List<FragmentTransaction>();

        internal FragmentManager(Activity activity)
        {
            this.activity = activity;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public T FindFragmentByTag<T>(string tag) where T : Fragment
        {
            return Added.LastOrDefault(f => f.Tag == tag) as T;
        }

        public T FindFragmentById<T>(int id) where T : Fragment
        {
            return Added.LastOrDefault(f => f.ContainerId == id) as T;
        }

        internal void Enqueue(FragmentTransaction transaction)
        {
            pending.Add(transaction);
            Device.Post(ExecutePending);
        }

        /// <summary>Runs the committed transactions (on Android: on the main thread, at the latest when the activity starts).</summary>
        internal void ExecutePending()
        {
            while (pending.Count > 0)
            {
                var transaction = pending[0];
                pending.RemoveAt(0);
                foreach (var (containerId, fragment, tag) in transaction.Replaced)
                {
                    foreach (var old in Added.Where(f => f.ContainerId == containerId).ToList())
                    {
                        MoveTo(old, 0);
                        Added.Remove(old);
                    }

                    fragment.ContainerId = containerId;
                    fragment.Tag = tag;
                    fragment.Activity = activity;
                    Added.Add(fragment);
                    MoveTo(fragment, activity.State);
                }

                activity.MenuDirty = true;
            }
        }

        internal void MoveAll(int state)
        {
            foreach (var fragment in Added.ToList())
            {
                MoveTo(fragment, state);
            }
        }

        private void MoveTo(Fragment f, int state)
        {
            if (f.State < 1 && state >= 1)
            {
                f.State = 1;
                f.OnCreate(null);
                // A missing container view raises InvalidOperationException here, where Android
                // raises an IllegalArgumentException with a similar "No view found for id"
                // message.
                var container = activity.FindViewById(f.ContainerId) as ViewGroup ?? throw new InvalidOperationException(
                    $"No view found for id {f.ContainerId} ({AppResources.Name("Id", f.ContainerId)}) for fragment {f.GetType().Name}");
                f.View = f.OnCreateView(activity.LayoutInflater, container, null);
                if (f.View != null)
                {
                    container.AddView(f.View);
                }

                f.OnActivityCreated(null);
            }

            if (f.State < 2 && state >= 2)
            {
                f.State = 2;
                f.OnStart();
            }

            if (f.State < 3 && state >= 3)
            {
                f.State = 3;
                f.OnResume();
            }

            if (f.State > 2 && state < 3)
            {
                f.State = 2;
                f.OnPause();
            }

            if (f.State > 1 && state < 2)
            {
                f.State = 1;
                f.OnStop();
            }

            if (f.State > 0 && state < 1)
            {
                f.State = 0;
                f.View?.Parent?.RemoveView(f.View);
                f.OnDestroy();
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        internal readonly List<(int, Fragment, string)> Replaced = new List<(int, Fragment, string)>();
        private readonly FragmentManager manager;

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            return Replace(containerViewId, fragment, null);
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            Replaced.Add((containerViewId, fragment, tag));
            return this;
        }

        /// <summary>The stand-in keeps no back stack of transactions.</summary>
        public FragmentTransaction DisallowAddToBackStack()
        {
            return this;
        }

        public int Commit()
        {
            manager.Enqueue(this);
            return -1;
        }
    }
}
