/*
 * Builds the data behind a list screen that lets the reader jump to a page of the text, either by
 * sorah or by part. ReadListViewModel fills two lists: one row object per sorah and one per part,
 * each with a display name and a start page kept as a string. Every row shares the same ReadList
 * page and exposes a ClickCommand. When a row's command runs, it dims and disables that page and
 * shows its activity indicator. It then pushes a new ReadPage for the row's page number and
 * restores the list page once the push completes.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace QuranLife
{
    /// <summary>
    /// One row in the sorah list: a display name, the start page as text, and a command that opens
    /// that page. Every row keeps its own reference to the hosting ReadList, which is where it
    /// finds the indicator and layout it toggles.
    /// </summary>
    public class ReadListSorahModel
    {
        /// <summary>
        /// The hosting list page, set once in the constructor. It is used to look up named
        /// controls, to navigate, and to enable or disable the whole content.
        /// </summary>
        ReadList Page;
        /// <summary>
        /// Re-entry guard for this row only. Because each row has its own flag, it blocks repeated
        /// taps on the same row. Taps on other rows are blocked by disabling Page.Content instead.
        /// </summary>
        bool isWorking;
        /// <summary>
        /// The page must not be null. OpenSorahAction dereferences it on the first tap with no
        /// check, and the constructor itself does not validate it.
        /// </summary>
        public ReadListSorahModel(ReadList page)
        {
            Page = page;
            // Built without a canExecute delegate, so Xamarin.Forms treats the command as always
            // executable. Blocking a second run is left to the isWorking check inside the handler.
            ClickCommand = new Command(OpenSorahAction);
        }

        /// <summary>
        /// Bound from the list row. The setter is public, so replacing the command after binding is
        /// possible, but the class raises no change notification, so a binding would not see the
        /// new one.
        /// </summary>
        public Command ClickCommand { get; set; }
        /// <summary>
        /// async void so it fits the Command's Action&lt;object&gt; signature. The caller cannot
        /// await it, which is why the handler manages the busy state itself through isWorking and
        /// the disabled page.
        /// </summary>
        async private void OpenSorahAction(object obj)
        {
            // A second tap while a push is in progress returns here with no visual change. This
            // works because isWorking is set before the first await, so the UI thread sees it on
            // any later tap.
            if (isWorking)
                return;

            // FindByName returns object. The cast throws InvalidCastException if the name maps to
            // another control type. If the name is not found, the result is null and the IsRunning
            // assignment below throws NullReferenceException.
            ActivityIndicator activityIndicator = (ActivityIndicator)Page.FindByName("styledActivityIndicator");


            // Looked up by name on every tap rather than cached. Any rename in the page's markup
            // must be matched here and in ReadListPartModel, which uses the same two names.
            Grid grdLayout = (Grid)Page.FindByName("grdLayout");

            activityIndicator.IsRunning = true;
            // Half opacity plus the running indicator gives the visual busy state. The value 1
            // restored later must match whatever opacity the layout normally has.
            grdLayout.Opacity = 0.5;

            // Set synchronously before the await at the Task.Delay call. A tap that arrives during
            // the delay or the push therefore returns early at the guard.
            isWorking = true;
            // Disables input for the whole page content, not just this row. This also stops other
            // rows, whose own isWorking flags are still false, from starting a second navigation.
            Page.Content.IsEnabled = false;

            // A fixed 500 ms pause after switching on the busy state and before navigation begins.
            // Every tap waits at least this long before ReadPage is created.
            await System.Threading.Tasks.Task.Delay(500);
            // The command parameter must be a string. A null parameter casts to null and is passed
            // on as is; any other type throws InvalidCastException.
            string pageNumber = (string)obj;
            // The second ReadPage argument is always true from this list. Control returns here
            // only after PushAsync's task completes, and only then is the list page restored.
            await Page.Navigation.PushAsync(new ReadPage(pageNumber, true));
            // Restore runs in reverse of the setup, so the list is usable again when the user
            // navigates back.
            activityIndicator.IsRunning = false;
            isWorking = false;
            grdLayout.Opacity = 1;
            Page.Content.IsEnabled = true;
        }
        /// <summary>
        /// Display name for the row. It is set once in ReadListViewModel's initializers and not
        /// changed afterwards in this code.
        /// </summary>
        public string Sorah { get; set; }
        /// <summary>
        /// Start page kept as a string, the same type OpenSorahAction casts its parameter to and
        /// hands to ReadPage.
        /// </summary>
        public string PageNumber { get; set; }
    }



    /// <summary>
    /// One row in the parts list. It has the same structure and busy-state handling as
    /// ReadListSorahModel, but carries a Part label instead of a Sorah label.
    /// </summary>
    public class ReadListPartModel
    {

        ReadList Page;
        /// <summary>
        /// Per-row guard, separate from the sorah rows' flags. Page.Content being disabled is what
        /// keeps a part tap and a sorah tap from overlapping.
        /// </summary>
        bool isWorking;

        /// <summary>
        /// Same contract as the sorah row: page must be a live ReadList containing the named
        /// indicator and grid before any tap.
        /// </summary>
        public ReadListPartModel(ReadList page)
        {
            Page = page;
            // No canExecute predicate, so the command is always enabled; re-entry is stopped only
            // by the isWorking check in OpenPartAction.
            ClickCommand = new Command(OpenPartAction);
        }

        public Command ClickCommand { get; set; }
        /// <summary>
        /// Runs the same sequence as OpenSorahAction: guard, show busy state, set flag, disable
        /// content, wait, push, restore. Changes to one handler usually need the same change in the
        /// other.
        /// </summary>
        async private void OpenPartAction(object obj)
        {
            // Returns silently while this row's previous navigation is still pending.
            if (isWorking)
                return;
            // Same named controls as the sorah handler; a missing name surfaces here as a
            // NullReferenceException on the IsRunning line.
            ActivityIndicator activityIndicator = (ActivityIndicator)Page.FindByName("styledActivityIndicator");


            Grid grdLayout = (Grid)Page.FindByName("grdLayout");

            activityIndicator.IsRunning = true;
            // The flag is set before the await below, even though the order of these four setup
            // lines differs from the sorah handler. That placement is what the guard depends on.
            isWorking = true;
            grdLayout.Opacity = 0.5;
            Page.Content.IsEnabled = false;

            // The same fixed 500 ms pause as the sorah path before the page is pushed.
            await System.Threading.Tasks.Task.Delay(500);
                // The parameter must be a string or null; any other type throws here, after the
                // page has already been dimmed and disabled.
                string pageNumber = (string)obj;
                // Opens ReadPage at the part's start page with the same true flag the sorah list
                // uses, so both lists lead to the same kind of page.
                await Page.Navigation.PushAsync(new ReadPage(pageNumber, true));
            activityIndicator.IsRunning = false;

            // Cleared only after the push task completes, so a tap during the whole navigation is
            // ignored.
            isWorking = false;

            grdLayout.Opacity = 1;
            // Re-enables the content that was disabled before the delay, returning the shared page
            // to its idle state.
            Page.Content.IsEnabled = true;

        }

        /// <summary>
        /// Display label for the part; assigned only in the view model's object initializers.
        /// </summary>
        public string Part { get; set; }
        /// <summary>
        /// Start page as text, passed unchanged to ReadPage by OpenPartAction.
        /// </summary>
        public string PageNumber { get; set; }

    }

    /// <summary>
    /// Built once per ReadList with that page passed in. It holds two independent lists whose rows
    /// all refer back to the same page object.
    /// </summary>
    public class ReadListViewModel
    {
        /// <summary>
        /// Fills SorahReadList with 114 entries and PartReadList with 30, in display order. Each
        /// entry is a new row object sharing the page. Nothing is loaded from storage; all names
        /// and pages are literals.
        /// </summary>
        public ReadListViewModel(ReadList page)
        {
            //List Of Sowar
            SorahReadList = new List<ReadListSorahModel>();
            // Entries are appended in list order, so their order here is the order shown. Start
            // pages never decrease down the list, running from "1" up to "604".
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الفاتحة",
                PageNumber = "1",
            });
            // Starts one page after the previous entry, so two consecutive rows open adjacent
            // pages.
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "البقرة",
                PageNumber = "2",
            });
            // The gap in page numbers between neighbouring rows varies widely: 2 to 50 here is 48
            // pages, while near the end many rows differ by 0 or 1.
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "آل عمران",
                PageNumber = "50",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "النساء",
                PageNumber = "77",
            });

            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "المائدة",
                PageNumber = "106",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الأنعام",
                PageNumber = "128",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الأعراف",
                PageNumber = "151",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الأنفال",
                PageNumber = "177",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "التوبة",
                PageNumber = "187",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "يونس",
                PageNumber = "208",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "هود",
                PageNumber = "221",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "يوسف",
                PageNumber = "235",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الرعد",
                PageNumber = "249",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "إبراهيم",
                PageNumber = "255",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الحجر",
                PageNumber = "262",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "النحل",
                PageNumber = "267",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الإسراء",
                PageNumber = "282",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الكهف",
                PageNumber = "293",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "مريم",
                PageNumber = "305",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "طه",
                PageNumber = "312",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الأنبياء",
                PageNumber = "322",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الحج",
                PageNumber = "332",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "المؤمنون",
                PageNumber = "342",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "النور",
                PageNumber = "350",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الفرقان",
                PageNumber = "359",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الشعراء",
                PageNumber = "367",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "النمل",
                PageNumber = "377",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "القصص",
                PageNumber = "385",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "العنكبوت",
                PageNumber = "396",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الروم",
                PageNumber = "404",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "لقمان",
                PageNumber = "411",
            });

            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "السجدة",
                PageNumber = "415",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الأحزاب",
                PageNumber = "418",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "سبأ",
                PageNumber = "428",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "فاطر",
                PageNumber = "434",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "يس",
                PageNumber = "440",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الصافات",
                PageNumber = "446",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "ص",
                PageNumber = "453",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الزمر",
                PageNumber = "458",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "غافر",
                PageNumber = "467",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "فصلت",
                PageNumber = "477",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الشورى",
                PageNumber = "483",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الزخرف",
                PageNumber = "489",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الدخان",
                PageNumber = "496",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الجاثية",
                PageNumber = "499",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الأحقاف",
                PageNumber = "502",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "محمد",
                PageNumber = "507",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الفتح",
                PageNumber = "511",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الحجرات",
                PageNumber = "515",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "ق",
                PageNumber = "518",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الذاريات",
                PageNumber = "520",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الطور",
                PageNumber = "523",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "النجم",
                PageNumber = "526",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "القمر",
                PageNumber = "528",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الرحمن",
                PageNumber = "531",
            });

            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الواقعة",
                PageNumber = "534",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الحديد",
                PageNumber = "537",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "المجادلة",
                PageNumber = "542",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الحشر",
                PageNumber = "545",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الممتحنة",
                PageNumber = "549",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الصف",
                PageNumber = "551",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الجمعة",
                PageNumber = "553",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "المنافقون",
                PageNumber = "554",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "التغابن",
                PageNumber = "556",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الطلاق",
                PageNumber = "558",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "التحريم",
                PageNumber = "560",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الملك",
                PageNumber = "562",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "القلم",
                PageNumber = "564",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الحاقة",
                PageNumber = "566",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "المعارج",
                PageNumber = "568",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "نوح",
                PageNumber = "570",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الجن",
                PageNumber = "572",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "المزمل",
                PageNumber = "574",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "المدثر",
                PageNumber = "575",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "القيامة",
                PageNumber = "577",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الإنسان",
                PageNumber = "578",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "المرسلات",
                PageNumber = "580",
            });

            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "النبأ",
                PageNumber = "582",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "النازعات",
                PageNumber = "583",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "عبس",
                PageNumber = "585",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "التكوير",
                PageNumber = "586",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الانفطار",
                PageNumber = "587",
            });
            // Same page as the previous entry ("587"). Two rows can open the identical page, so
            // PageNumber is not a unique key for a row.
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "المطففين",
                PageNumber = "587",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الإنشقاق",
                PageNumber = "589",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "البروج",
                PageNumber = "590",
            });

            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الطارق",
                PageNumber = "591",
            });

            // Shares page "591" with the row above; both taps push a ReadPage for the same page.
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الأعلى",
                PageNumber = "591",
            });

            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الغاشية",
                PageNumber = "592",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الفجر",
                PageNumber = "593",
            });


            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "البلد",
                PageNumber = "594",
            });

            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الشمس",
                PageNumber = "595",
            });
            // Another repeated page ("595"). Duplicates appear in pairs and triples from here to
            // the end of the list.
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الليل",
                PageNumber = "595",
            });

            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الضحى",
                PageNumber = "596",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الشرح",
                PageNumber = "596",
            });

            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "التين",
                PageNumber = "597",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "العلق",
                PageNumber = "597",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "القدر",
                PageNumber = "598",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "البينة",
                PageNumber = "598",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الزلزلة",
                PageNumber = "599",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "العاديات",
                PageNumber = "599",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "القارعة",
                PageNumber = "600",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "التكاثر",
                PageNumber = "600",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "العصر",
                PageNumber = "601",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الهمزة",
                PageNumber = "601",
            });
            // The third consecutive row with page "601"; a lookup from page number back to a row
            // would find three matches here.
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الفيل",
                PageNumber = "601",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "قريش",
                PageNumber = "602",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الماعون",
                PageNumber = "602",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الكوثر",
                PageNumber = "602",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الكافرون",
                PageNumber = "603",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "النصر",
                PageNumber = "603",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "المسد",
                PageNumber = "603",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الإخلاص",
                PageNumber = "604",
            });
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الفلق",
                PageNumber = "604",
            });
            // Last sorah row, on page "604", the highest page number either list pushes. It is the
            // third row in a row to use that page.
            SorahReadList.Add(new ReadListSorahModel(page)
            {
                Sorah = "الناس",
                PageNumber = "604",
            });

            #region List of parts of quran
            // Assigned with this. here but without it for SorahReadList above; both forms set the
            // same auto-property.
            this.PartReadList = new List<ReadListPartModel>();

            // Part rows follow the same pattern: a label and a start page, appended in order, each
            // with its own command bound to the shared page.
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الاول",
                PageNumber = "1",

            });

            // The gap from the first part is 21 pages (1 to 22). Most later parts step by 20: 22,
            // 42, 62, 82, 102.
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الثاني",
                PageNumber = "22",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الثالث",
                PageNumber = "42",

            });

            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الرابع",
                PageNumber = "62",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الخامس",
                PageNumber = "82",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء السادس",
                PageNumber = "102",

            });
            // This step is 19 pages (102 to 121), and the next is 21 (121 to 142). The part start
            // pages do not follow a strict stride, so they cannot be computed from the index.
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء السابع",
                PageNumber = "121",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الثامن",
                PageNumber = "142",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء التاسع",
                PageNumber = "162",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء العاشر",
                PageNumber = "182",

            });
            // Another 19-page step (182 to 201), followed by 21 to "222". From there to the end,
            // every step is 20.
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الحادي عشر",
                PageNumber = "201",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الثاني عشر",
                PageNumber = "222",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الثالث عشر",
                PageNumber = "242",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الرابع عشر",
                PageNumber = "262",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الخامس عشر",
                PageNumber = "282",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء السادس عشر",
                PageNumber = "302",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء السابع عشر",
                PageNumber = "322",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الثامن عشر",
                PageNumber = "342",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء التاسع عشر",
                PageNumber = "362",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء العشرون",
                PageNumber = "382",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الواحد والعشرون",
                PageNumber = "402",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الثاني والعشرون",
                PageNumber = "422",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الثالث والعشرون",
                PageNumber = "442",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الرابع والعشرون",
                PageNumber = "462",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الخامس والعشرون",
                PageNumber = "482",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء السادس العشرون",
                PageNumber = "502",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء السابع والعشرون",
                PageNumber = "522",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الثامن والعشرون",
                PageNumber = "542",

            });
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء التاسع والعشرون",
                PageNumber = "562",

            });
            // Thirtieth and final part, starting at "582", after which the list is complete.
            PartReadList.Add(new ReadListPartModel(page)
            {

                Part = "الجزء الثلاثون",
                PageNumber = "582",

            });
            #endregion
        }
        /// <summary>
        /// Public setter with no change notification. Replacing the whole list after the page has
        /// bound to it would not update a bound view.
        /// </summary>
        public List<ReadListSorahModel> SorahReadList { get; set; }
        /// <summary>
        /// Holds the 30 part rows built above. As with SorahReadList, it is filled only once, in
        /// the constructor.
        /// </summary>
        public List<ReadListPartModel> PartReadList { get; set; }
    }
}
