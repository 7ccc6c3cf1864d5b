/*
 * Activity that searches for a place and returns the place's viewport corners to the caller.
 * OnCreate takes the current map adapter from the Forms dependency service and finishes with
 * Canceled if there is none. It then embeds the adapter's optional extra fragment and wires the
 * autocomplete box to a PlaceAutocompleteAdapter, which is backed by a Google API client connected
 * in OnStart and disconnected in OnStop. Typing at least two characters runs SuggestionFilter,
 * which blocks on the Places API and publishes Prediction items. Picking a prediction requests the
 * place's details, and OnResult stores the viewport under the four key constants and finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Gms.Common.Apis;
using Android.Gms.Common.Data;
using Android.Gms.Location.Places;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Java.Util.Concurrent;
using SyriLio.Resources;
using SyriLio.Services;
using Object = Java.Lang.Object;

namespace SyriLio.Droid
{
	[Activity(Theme = "@style/CardActivity")]
	public class FilterSearchSheet : AppCompatActivity, GoogleApiClient.IConnectionCallbacks,
		GoogleApiClient.IOnConnectionFailedListener, IResultCallback
	{
		/// <summary>
		/// Intent extra keys for the result. The caller reads the northeast and southwest corners
		/// back as latitude and longitude values under these names.
		/// </summary>
		public const string NORTH_EAST_LAT = "nelat";
		public const string NORTH_EAST_LNG = "nelng";
		public const string SOUTH_WEST_LAT = "swlat";
		public const string SOUTH_WEST_LNG = "swlng";

		private BaseMapAdapter mapAdapter;
		private GoogleApiClient googleApiClient;
		private AutoCompleteLoadingTextView searchText;
		private PlaceAutocompleteAdapter adapter;
		private ExtraSearchFragment extraFragment;
		
		protected override void OnCreate(Bundle savedInstanceState)
		{
			OverridePendingTransition(Resource.Animation.card_animator_slide_up_fast, Resource.Animation.nothing);
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.FilterSheet);

			// Setting the status bar color needs API level 21 or later, so older devices keep the
			// theme's color.
			if ((int)Build.VERSION.SdkInt >= 21)
			{
				Window.SetStatusBarColor(Resources.GetColor(Resource.Color.sellalix_grey));
			}

			var mapAdapterService = Xamarin.Forms.DependencyService.Get<IMapAdapterService>();
			mapAdapter = mapAdapterService.CurrentAdapter;
			if (mapAdapter == null)
			{
				// With no adapter there is nothing to configure, so the sheet closes as Canceled
				// before any view is wired.
				SetResult(Result.Canceled);
				Finish();
				return;
			}

			extraFragment = mapAdapter.ExtraSearchFragment;

			if (extraFragment != null)
				FragmentManager.BeginTransaction().Replace(Resource.Id.ExtraFragment, extraFragment)
					.DisallowAddToBackStack().Commit();

			// Tapping the root view closes the sheet through the overridden Finish, so the extra
			// fragment's Apply still runs.
			FindViewById(Resource.Id.Root).Click += (sender, args) => Finish();

			var searchTextLayout = FindViewById<TextInputLayout>(Resource.Id.SearchTextLayout);
			searchTextLayout.Hint = OnTheRoadResources.SearchHint;

			searchText = FindViewById<AutoCompleteLoadingTextView>(Resource.Id.SearchText);
			googleApiClient = new GoogleApiClient.Builder(this)
				.AddApi(PlacesClass.GEO_DATA_API)
				.AddApi(PlacesClass.PLACE_DETECTION_API)
				.AddConnectionCallbacks(this)
				.AddOnConnectionFailedListener(this)
				.Build();

			adapter = new PlaceAutocompleteAdapter(this, googleApiClient);
			// The mask view becomes the loading indicator and is shown while suggestions are being
			// fetched.
			searchText.LoadingIndicator = FindViewById(Resource.Id.SearchTextMask);
			searchText.Adapter = adapter;
			searchText.ItemClick += SearchTextOnItemClick;
		}

		void SearchTextOnItemClick(object o, AdapterView.ItemClickEventArgs itemClickEventArgs)
		{
			// Adapter items are Java wrappers and are converted back to Prediction here. The error
			// placeholder has no PlaceId, so choosing it clears the text instead of looking the
			// place up.
			var prediction = adapter.GetItem(itemClickEventArgs.Position).ToNetObject<Prediction>();
			if (!prediction.Error)
			{
				searchText.Text = prediction.Title;
				// The lookup result arrives in OnResult because this activity is the
				// IResultCallback.
				PlacesClass.GeoDataApi.GetPlaceById(googleApiClient, prediction.PlaceId)
					.SetResultCallback(this);
			}
			else
			{
				searchText.Text = "";
			}
		}

		protected override void OnStart()
		{
			base.OnStart();
			googleApiClient.Connect();
		}

		protected override void OnStop()
		{
			// Disconnects only a connected client.
			if (googleApiClient != null && googleApiClient.IsConnected)
			{
				googleApiClient.Disconnect();
			}

			base.OnStop();
		}

		public void OnResult(Object result)
		{
			var placeBuffer = result as PlaceBuffer;

			// On a failed lookup the buffer is released and the sheet stays open, so another
			// suggestion can be picked.
			if (!placeBuffer.Status.IsSuccess)
			{
				placeBuffer.Release();
				return;
			}

			// Only the first place in the buffer is used. Its viewport values are copied into the
			// intent before Release, which frees the buffer's data.
			var place = placeBuffer.Get(0).JavaCast<IPlace>();
			var returnIntent = new Intent();
			returnIntent.PutExtra(NORTH_EAST_LAT, place.Viewport.Northeast.Latitude);
			returnIntent.PutExtra(NORTH_EAST_LNG, place.Viewport.Northeast.Longitude);
			returnIntent.PutExtra(SOUTH_WEST_LAT, place.Viewport.Southwest.Latitude);
			returnIntent.PutExtra(SOUTH_WEST_LNG, place.Viewport.Southwest.Longitude);

			// The result is set before Finish so that the caller receives it.
			SetResult(Result.Ok, returnIntent);
			placeBuffer.Release();
			Finish();
		}

		public override void OnBackPressed()
		{
			base.OnBackPressed();
			OverridePendingTransition(Resource.Animation.card_animator_slide_out_top,
				Resource.Animation.card_animator_slide_out_top);
		}

		public override void Finish()
		{
			// Runs on every path that closes the sheet through this override, and lets the extra
			// fragment apply its choices first.
			extraFragment?.Apply();
			base.Finish();
			OverridePendingTransition(Resource.Animation.card_animator_slide_out_top,
				Resource.Animation.card_animator_slide_out_top);
		}

		#region Api client callback
		/// <summary>
		/// These callbacks are empty. GetAutocomplete checks IsConnected itself on each request.
		/// </summary>
		public void OnConnected(Bundle connectionHint)
		{
		}

		public void OnConnectionSuspended(int cause)
		{
		}

		public void OnConnectionFailed(ConnectionResult result)
		{
		}
		#endregion
	}

	/// <summary>
	/// Apply is called from FilterSearchSheet.Finish when the sheet closes.
	/// </summary>
	public abstract class ExtraSearchFragment : Fragment
	{
		public abstract void Apply();
	}

	public class Prediction
	{
		/// <summary>
		/// Builds a real suggestion, which carries the PlaceId needed for the details lookup.
		/// </summary>
		public Prediction(string placeId, string title, string description)
		{
			PlaceId = placeId;
			Title = title;
			Description = description;
		}

		/// <summary>
		/// Builds the placeholder entry, which has no PlaceId and has Error set.
		/// </summary>
		public Prediction(string title, string description, bool error)
		{
			Title = title;
			Description = description;
			Error = error;
		}

		public string PlaceId;
		public string Title;
		public string Description;
		public bool Error;

		public override string ToString()
		{
			return Title;
		}
	}

	public class PlaceAutocompleteAdapter : ArrayAdapter
	{
		/// <summary>
		/// Null until the first non-empty publish, so Count is 0 before that. Empty or invalid
		/// results later leave the previous array in place.
		/// </summary>
		private Prediction[] resultList;
		private Filter myFilter;
		private GoogleApiClient googleClient;

		/// <summary>
		/// A built-in two line item layout, giving Text1 for the title and Text2 for the
		/// description.
		/// </summary>
		public PlaceAutocompleteAdapter(Context context, GoogleApiClient apiClient)
			: base(context, Android.Resource.Layout.SimpleExpandableListItem2, Android.Resource.Id.Text1)
		{
			googleClient = apiClient;
		}

		public override int Count
		{
			get { return resultList?.Length ?? 0; }
		}

		public override Object GetItem(int position)
		{
			// Items cross into Java-side adapter code, so each Prediction is wrapped here and
			// unwrapped by GetView and the click handler.
			return resultList[position].ToJavaObject();
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// The base call inflates or recycles the row, and both text lines are then overwritten
			// from the Prediction.
			var v = base.GetView(position, convertView, parent);
			var item = GetItem(position).ToNetObject<Prediction>();
			var text1 = (TextView)v.FindViewById(Android.Resource.Id.Text1);
			var text2 = (TextView)v.FindViewById(Android.Resource.Id.Text2);
			text1.Text = item.Title;
			text2.Text = item.Description;

			return v;
		}


		/// <summary>
		/// Returns the filter for the current set of autocomplete results.
		/// </summary>
		public override Filter Filter
		{
			get
			{
				// Created once on first access and reused for every later filter request.
				if (myFilter == null)
				{
					myFilter = new SuggestionFilter(this);
				}
				return myFilter;
			}
		}

		/// <summary>
		/// Fetches the place autocomplete predictions, blocking until the results are ready.
		/// </summary>
		private List<Prediction> GetAutocomplete(string constraint)
		{
			var results = new List<Prediction>();
			// The list starts with a single error placeholder. It is returned when the client is
			// not connected or the request fails, so the dropdown shows an error entry instead of
			// nothing.
			results.Add(new Prediction(OnTheRoadResources.PlaceSuggestionError,
				OnTheRoadResources.PlaceSuggestionErrorDesc, true));
			if (googleClient.IsConnected)
			{
				var pendingResult =
					PlacesClass.GeoDataApi.GetAutocompletePredictions(googleClient, constraint, OnTheRoadFragment.GERMANY, null);
				// Await blocks for up to 60 seconds. That is possible here because the method runs
				// on the filter's worker thread and not on the UI thread.
				var buffer = pendingResult.Await(60, TimeUnit.Seconds).JavaCast<AutocompletePredictionBuffer>();
				var status = buffer.Status;

				if (!status.IsSuccess)
				{
					buffer.Release();
					return results;
				}

				// A successful but empty response gives an empty list, without the error
				// placeholder.
				var list = buffer.Select(prediction => new Prediction(prediction.PlaceId,
					prediction.GetPrimaryText(null), prediction.GetSecondaryText(null))).ToList();

				buffer.Release();
				return list;
			}

			return results;
		}

		private class SuggestionFilter : Filter
		{
			PlaceAutocompleteAdapter outer;

			public SuggestionFilter(PlaceAutocompleteAdapter outer)
			{
				this.outer = outer;
			}
			protected override FilterResults PerformFiltering(ICharSequence constraint)
			{
				var results = new FilterResults();
				// Input of fewer than two characters leaves Count at 0. For example, typing "B"
				// publishes nothing and the dropdown is invalidated.
				if (constraint != null && constraint.Length() >= 2)
				{
					var predictions = outer.GetAutocomplete(constraint.ToString());
					if (predictions != null)
					{
						// Values must be a Java object, so the predictions are wrapped and passed
						// on as a Java array.
						results.Values = Java.Lang.Object.FromArray(predictions.Select(r => r.ToJavaObject()).ToArray());
						results.Count = predictions.Count;
					}
					else
					{
						results.Count = 0;
					}
				}

				return results;
			}

			protected override void PublishResults(ICharSequence constraint, FilterResults results)
			{
				// Only results with a positive count replace resultList. Otherwise the adapter is
				// invalidated and the older array is kept.
				if (results != null && results.Count > 0)
				{
					outer.resultList = results.Values.ToArray<Object>().Select(a => a.ToNetObject<Prediction>()).ToArray();
					outer.NotifyDataSetChanged();
				}
				else
				{
					outer.NotifyDataSetInvalidated();
				}
			}
		}
	}
}
