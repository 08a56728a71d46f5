/*
 * Fills the shared DaldaDex collections with a fixed demo data set written entirely as literals.
 * ReadResource joins seven category lists, appends them to DaldaDex.Resources and passes the ten
 * strings 101 to 110 to xCheckGroup. Each category list comes from a reader that shows its own
 * exception in a message box and returns an empty list instead. ReadResComp writes flat
 * parent-child rows into ResCompositionT, groups them by parent ID and appends one ResComposition
 * per parent to DaldaDex.ResCompositions. ReadUnits appends the unit table. The tables link only
 * through matching ID strings, and no loader reads another's collection, so they can run in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DaldaDex
{
    /// <summary>
    /// Loads the demo project's resources, resource compositions and units into the static
    /// collections on DaldaDex. Each method adds through AddRange, and nothing here removes entries
    /// that are already present.
    /// </summary>
    public static class PTM_DemoProject
    {
        /// <summary>
        /// Builds the complete resource list and appends it to DaldaDex.Resources in one call. Each
        /// reader below returns a fresh list, so calling this method again appends a second copy of
        /// every entry. Each reader catches its own exceptions and returns an empty list, so a
        /// failure in one category leaves the others intact. The outer catch therefore only sees
        /// failures from the final AddRange or from xCheckGroup, and it discards them without any
        /// message.
        /// </summary>
        public static void ReadResource()
        {
            // Anything that escapes to here ends silently in the empty catch below. A failure in
            // AddRange means xCheckGroup is never reached. A failure in xCheckGroup comes after
            // the resources were already appended, and nothing undoes that append.
            try
            {
                // Items are collected locally first, so DaldaDex.Resources gets them in a single
                // AddRange after every reader has returned.
                List<CQBClasses.Resource> xLstRes = new List<CQBClasses.Resource>();
                // Call order fixes the order of entries in the combined list and so in
                // DaldaDex.Resources. Material IDs (starting 101) come first, then manpower (103),
                // machinery (104), transportation (105), services (106), financial items (107) and
                // final items (110). Inside each reader, rows keep the order they are written in.
                xLstRes.AddRange(ReadResourceMaterial());
                // ReadResourceManPower contributes one header row, 103101, and four item rows
                // whose IDs start with those six digits.
                xLstRes.AddRange(ReadResourceManPower());
                // ReadResourceMachinery gives nine headers, each followed by one or two items.
                // Every item there has 111105 as its fifth value, which ReadUnits registers as
                // Hrs, and 0 as its last value.
                xLstRes.AddRange(ReadResourceMachinery());
                // The transportation list holds header 105101 and nine items, 105101101 to
                // 105101109. The doubled parentheses around the call do not change the value
                // passed to AddRange.
                xLstRes.AddRange((ReadResourceTranspotation()));
                // Services use four headers: 106103, 106104, 106105 and 106161. Each item ID
                // begins with its header's six digits, so items jump from 106105104 straight to
                // 106161101.
                xLstRes.AddRange(ReadResourceServices());
                // Financial headers are 107102, 107104, 107105, 107106, 107107 and 107108, and no
                // row uses 107103. The rent items under 107102 are the children that ReadResComp
                // attaches to the machine variants.
                xLstRes.AddRange(ReadResourceFincial());
                // Final items are appended last. Most of their 110 IDs appear as composition
                // parents in ReadResComp, whose rows reference material, labour, machinery,
                // transport, service and financial IDs from the readers above.
                xLstRes.AddRange(ReadResourceFinalRes());

                // This method makes no check for IDs already present in DaldaDex.Resources before
                // appending.
                DaldaDex.Resources.AddRange(xLstRes);

                // The readers above produce IDs starting with 101, 103, 104, 105, 106, 107 and
                // 110. No ID they produce starts with 102, 108 or 109. xCheckGroup runs only after
                // the append, so whatever it inspects already includes this batch.
                DaldaDex.Resources.xCheckGroup(new List<string> { "101", "102", "103", "104", "105", "106", "107", "108", "109", "110" });
            }
            catch { }
        }
        /// <summary>
        /// Returns material, fuel and panel resources as a new list. Rows follow one pattern: a
        /// header row has a six-digit ID, "-" as its fifth value and 0 as its last value. Item rows
        /// that follow have nine-digit IDs beginning with the header's six digits. An item's fifth
        /// value matches a unit ID that ReadUnits registers, for example 121102 as MT or 103104 as
        /// CUM. The last value is passed unchanged to the Resource constructor.
        /// </summary>
        public static List<CQBClasses.Resource> ReadResourceMaterial()
        {
            // The try covers construction of every Resource in the initializer. An exception from
            // any one constructor discards the whole list, not only that row.
            try
            {
                // Rows 101119137, 101119143 and 101119144 carry MISC codes in their second value,
                // but by ID they fall under header 101119 with the Other rows. Concrete items
                // 101105202 to 101105707 all carry 0 as their last value, and each of them is a
                // parent in ReadResComp. The RE_PANEL items also carry 0 but do not appear in
                // ReadResComp at all.
                return new List<CQBClasses.Resource>()
            {
                 new CQBClasses.Resource("101102", "MAT2", "GRANULAR", "GRANULAR", "-", 0),
                 new CQBClasses.Resource("101102102", "MAT2.2", "Agg-25", "Aggregate- 25 mm", "121102", 353.922),
                 new CQBClasses.Resource("101102103", "MAT2.3", "Agg-20", "Aggregate- 20 mm", "121102", 353.92),
                 new CQBClasses.Resource("101102104", "MAT2.4", "Agg-10", "Aggregate- 10 mm", "121102", 353.922),
                 new CQBClasses.Resource("101102105", "MAT2.5", "Agg-5", "Aggregate- 5 mm", "121102", 353.922),
                 new CQBClasses.Resource("101102106", "MAT2.6", "Aggregate Filler", "AggregateFiller", "121102", 6000),
                 new CQBClasses.Resource("101102107", "MAT2.7", "Sand", "Sand", "121102", 1060.071),
                 new CQBClasses.Resource("101102114", "MAT2.14", "Stone Boulder", "Stone Boulder", "121102", 353.922),
                 new CQBClasses.Resource("101102115", "MAT2.15", "Boulder Apron", "Boulder Aprone", "121102", 90),
                 new CQBClasses.Resource("101102117", "MAT2.17", "Natural Sand", "Natural Sand", "121102", 400),
                 new CQBClasses.Resource("101102118", "MAT2.18", "Crushing Sand", "Crushing Sand", "121102", 353.92),
                 new CQBClasses.Resource("101102119", "MAT2.19", "MURUM", "MURUM", "103104", 208),
                 new CQBClasses.Resource("101102120", "MAT2.20", "GSB-Granular Crushed Material", "Granular Crushed Material-GSB", "121102", 353.92),
                 new CQBClasses.Resource("101102121", "MAT2.21", "WMM-Granular Crushed Material", "WMM-Granular Crushed Material", "121102", 0),
                 new CQBClasses.Resource("101102122", "MAT2.212", "Aggregate- 40mm", "Aggregate- 40 mm", "121102", 500),

                 new CQBClasses.Resource("101103", "MAT3", "CEMENT", "CEMENT", "-", 0),
                 new CQBClasses.Resource("101103101", "MAT 3.1", "Cement-43 Grade OPC", "Cement-43 Grade OPC", "121101", 6),
                 new CQBClasses.Resource("101103102", "MAT 3.2", "Cement-53 Grade OPC", "Cement-53 Grade OPC", "121101", 6),
                 new CQBClasses.Resource("101103103", "MAT 3.3", "Cement-53 Grade PPC", "Cement-53 Grade PPC", "121101", 5),
                 new CQBClasses.Resource("101103104", "MAT3.4", "GGBS", "GGBS", "121101", 3.11),
                 new CQBClasses.Resource("101103105", "MAT 3.5", "FLYASH", "FLYASH", "121101", 1.1),


                 new CQBClasses.Resource("101104", "MAT4", "BITUMEN", "BITUMEN", "-", 0),
                 new CQBClasses.Resource("101104102", "MAT4.2", "BITUMEN - VG40", "BITUMEN - VG40", "121102", 41684),
                 new CQBClasses.Resource("101104104", "MAT4.4", "BC - VG40", "BC - VG40", "121102", 0),
                 new CQBClasses.Resource("101104106", "MAT4.6", "DBM - VG40", "DBM - VG40", "121102", 0),
                 new CQBClasses.Resource("101104107", "MAT4.7", "Bitumen Emulsion Rapid Setting", "Bitumen Emulsion Rapid Setting", "121102", 23618.11),
                 new CQBClasses.Resource("101104108", "MAT4.8", "Bitumen Emulsion Slow Setting", "Bitumen Emulsion Slow Setting", "103104", 25846.11),

                 new CQBClasses.Resource("101105", "MAT5", "CONCRETE", "CONCRETE", "-", 0),
                 new CQBClasses.Resource("101105202", "MAT5.2", "Conc.M-15", "M-15 Concrete", "103104", 0),
                 new CQBClasses.Resource("101105303", "MAT5.3", "Conc.M-20", "M-20 Concrete", "103104", 0),
                 new CQBClasses.Resource("101105404", "MAT5.4", "Conc.M-25", "M-25 Concrete", "103104", 0),
                 new CQBClasses.Resource("101105505", "MAT5.5", "Conc.M-30", "M-30 Concrete", "103104", 0),
                 new CQBClasses.Resource("101105606", "MAT5.6", "Conc.M-35", "M-35 Concrete", "103104", 0),
                 new CQBClasses.Resource("101105707", "MAT5.7", "Conc.M-40", "M-40 Concrete", "103104", 0),

                 new CQBClasses.Resource("101106", "MAT6", "CONSTRUCTION CHEMICAL", "CONSTRUCTION CHEMICAL", "-", 0),
                 new CQBClasses.Resource("101106101", "MAT6.1", "Admixture", "Admixture", "103101", 40),


                 


                 new CQBClasses.Resource("101112", "Coupler 1", "REINFORCEMENT AND COUPLER", "REINFORCEMENT AND COUPLER", "-", 0),
                 new CQBClasses.Resource("101112101", "Copuler 1.01", "TMT BAR", "TMT BAR", "121101", 48.576),


                 new CQBClasses.Resource("101113", "Rein 1", "MS MATERIAL", "MS MATERIAL", "-", 0),
                 new CQBClasses.Resource("101113123", "Rein 1.23", "M.S. PIPE", "M.S. PIPE", "101101", 200),
                 new CQBClasses.Resource("101113124", "Rein 1.77", "M.S. BRACKET", "M.S. BRACKET", "121101", 400),

                 new CQBClasses.Resource("101115", "Bearing 1", "BEARING", "BEARING", "-", 0),
                 new CQBClasses.Resource("101115114", "Bearing 1.14", "Bearing Plate 12T13", "Bearing Plate 12T13", "131102", 885),
                 new CQBClasses.Resource("101115121", "Bearing 1.21", "M.S. Anchor Sleeves 50mm X 215mm", "M.S. Anchor Sleeves 50mm X 215mm", "131102", 1150),

                 new CQBClasses.Resource("101119", "Other 1", "OTHER", "OTHER", "-", 0),
                 new CQBClasses.Resource("101119115", "Other 1.15", "Hessian Cloth (KG)", "Hessian Cloth (KG)", "121101", 24.15),
                 new CQBClasses.Resource("101119116", "Other 1.16", "HDPE Sheathing 84mm ID", "HDPE Sheathing 84mm ID", "101101", 100.3),
                 new CQBClasses.Resource("101119119", "Other 1.19", "Mat-Drainage Spouts", "Mat-Drainage Spouts", "131102", 1500),
                 new CQBClasses.Resource("101119123", "Other 1.23", "PVC Pipe 100mm", "PVC Pipe 100mm", "101105", 100),
                 new CQBClasses.Resource("101119132", "Other 1.32", "Non Shrink Powder Admix for Grouting", "Non Shrink Powder Admix for Grouting", "121101", 190.40),
                 new CQBClasses.Resource("101119135", "Other 1.35", "Binding(Centering) wire", "Binding(Centering) wire", "121101", 50),

                 new CQBClasses.Resource("101119137", "MISC1.1", "Water", "Water", "103101", 0.11),
                 new CQBClasses.Resource("101119143", "MISC1.7", "Furnace Oil", "Furnace Oil", "103101", 29.11),
                 new CQBClasses.Resource("101119144", "MISC1.8", "Low density oil", "Low density oil", "103101", 49.02),

                 new CQBClasses.Resource("101120", "Composite 1", "COMPOSITES", "COMPOSITES", "-", 0),
                 new CQBClasses.Resource("101120119", "Composite 1.19", "Mat-HYSD", "Mat-HYSD", "121102", 0),
                 new CQBClasses.Resource("101120127", "Composite 1.27", "Mat-STONE-PITCH", "Mat-STONE-PITCH", "103104", 0),
                 new CQBClasses.Resource("101120134", "Composite 1.34", "Mat-RRM", "Mat-RRM", "103104", 0),
                 new CQBClasses.Resource("101120137", "Composite 1.37", "Mat-Crash-Barrier", "Mat-Crash-Barrier", "101101", 0),
                 new CQBClasses.Resource("101120143", "Composite 1.13", "Mat-WMM", "Mat-WMM", "103104", 0),



                 new CQBClasses.Resource("101121", "MachGrp119", "FUELS", "FUELS", "-", 0),
                 new CQBClasses.Resource("101121101", "MachReq1.2", "DIESEL", "DIESEL", "103101", 85),
                 new CQBClasses.Resource("101121102", "MachReq1.3", "Engine Oil", "Engine Oil", "103101", 200),


                 new CQBClasses.Resource("101122", "REP", "RE PANEL", "RE PANEL", "-", 0),
                 new CQBClasses.Resource("101122101", "REP1.01", "RE_PANEL_A", "RE_PANEL_A", "102101", 0),
                 new CQBClasses.Resource("101122102", "REP1.02", "RE_PANEL_AH", "RE_PANEL_AH", "102101", 0),
                 new CQBClasses.Resource("101122103", "REP1.03", "RE_PANEL_B", "RE_PANEL_B", "102101", 0),
                 new CQBClasses.Resource("101122104", "REP1.04", "RE_PANEL_BH", "RE_PANEL_BH", "102101", 0),
                 new CQBClasses.Resource("101122105", "REP1.05", "RE_PANEL_STA", "RE_PANEL_STA", "102101", 0),
                 new CQBClasses.Resource("101122106", "REP1.06", "RE_PANEL_STB", "RE_PANEL_STB", "102101", 0),
                 new CQBClasses.Resource("101122107", "REP1.07", "RE_PANEL_STC", "RE_PANEL_STC", "102101", 0),
                 new CQBClasses.Resource("101122108", "REP1.08", "RE_PANEL_STD", "RE_PANEL_STD", "102101", 0),
                 new CQBClasses.Resource("101122109", "REP1.09", "RE_PANEL_LTA", "LTA", "102101", 0),
                 new CQBClasses.Resource("101122110", "REP1.10", "RE_PANEL_LTB", "RE_PANEL_LTB", "102101", 0),
                 new CQBClasses.Resource("101122111", "REP1.11", "RE_PANEL_LTC", "RE_PANEL_LTC", "102101", 0),
                 new CQBClasses.Resource("101122112", "REP1.12", "RE_PANEL_LTD", "RE_PANEL_LTD", "102101", 0),
                 new CQBClasses.Resource("101122113", "REP1.13", "RE_PANEL_Logo", "RE_PANEL_Logo", "102101", 0),
                 new CQBClasses.Resource("101122114", "REP1.14", "RE_PANEL_CR(S)", "RE_PANEL_CR(S)", "102101", 0),
                 new CQBClasses.Resource("101122115", "REP1.15", "RE_PANEL_CR(I)", "RE_PANEL_CR(I)", "102101", 0),
                 new CQBClasses.Resource("101122116", "REP1.16", "RE_PANEL_CUT PANEL", "RE_PANEL_CUT PANEL", "102101", 0),


            };
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, in a modal box, and the method then falls
                // through to an empty list. The caller cannot tell a failed reader from one that
                // had nothing to return.
                MessageBox.Show(ex.Message);
                // Returning an empty list instead of rethrowing lets ReadResource go on with the
                // remaining readers and still append their rows.
                return new List<CQBClasses.Resource>();
            }
        }
        /// <summary>
        /// Returns labour resources: header 103101 and four items whose fifth value is 111101,
        /// which ReadUnits registers as Day. ReadResComp uses 103101101 and 103101102 throughout
        /// the earthwork and filter items. It uses 103101106 for the reinforcement items and
        /// 103101107 for the pitching and apron items.
        /// </summary>
        public static List<CQBClasses.Resource> ReadResourceManPower()
        {
            // A constructor failure anywhere in this short list returns no manpower rows at all.
            try
            {
                // The list is returned straight from its initializer and nothing here keeps a
                // reference to it, so every call builds new Resource objects.
                return new List<CQBClasses.Resource>()
            {
                 new CQBClasses.Resource("103101", "MAN1", "LABOUR", "LABOUR", "-", 0),
                 new CQBClasses.Resource("103101101", "MAN1.1", "Unskilled Labour", "Unskilled Labour", "111101", 350),
                 new CQBClasses.Resource("103101102", "MAN1.2", "Supervisor", "Supervisor", "111101", 720),
                 new CQBClasses.Resource("103101106", "MAN1.6", "Labour for Steel Binding", "Labour For Steel Binding", "111101", 6000),
                 new CQBClasses.Resource("103101107", "MAN1.7", "Labour for Pitching", "Labour For Pitching", "111101", 200),

            };
            }
            catch (Exception ex)
            {
                // Same handling as the other readers: the message is shown, and manpower is then
                // missing from the combined list without any further signal.
                MessageBox.Show(ex.Message);
                // An empty list keeps the AddRange in ReadResource valid.
                return new List<CQBClasses.Resource>();
            }
        }
        /// <summary>
        /// Returns machinery resources. ReadResComp treats most of these items as parents with
        /// labelled variants. For example, 104101506 has rows under EX 200- 40, EX 200- 50, EX 200-
        /// 60 and EX PC200, and each variant pairs a rent item with a diesel quantity. The labels
        /// live only in ReadResComp's literals, not in these rows.
        /// </summary>
        public static List<CQBClasses.Resource> ReadResourceMachinery()
        {
            // A failure here drops every machine row, including those that ReadResComp rows name
            // as children.
            try
            {
                // Item values here are all 0. The rent items and diesel coefficients attached to
                // these IDs appear in ReadResourceFincial and ReadResComp.
                return new List<CQBClasses.Resource>(){
                 new CQBClasses.Resource("104101", "MCEX-1", "EXCAVATORS", "EXCAVATORS", "-", 0),
                 new CQBClasses.Resource("104101506", "MCEX-1.01", "Excavation", "Excavaion", "111105", 0),

                 new CQBClasses.Resource("104102", "MCTP-1", "TIPPERS", "TIPPERS", "-", 0),
                 new CQBClasses.Resource("104102910", "MCTP-1.1", "Tipper-HMP Material Shifting", "Tipper-Material Shifting at HMP", "111105", 0),
                 new CQBClasses.Resource("104102911", "MCTP-1.2", "Tipper-CnG Material Shifting", "Tipper-CnG Material", "111105", 0),

                 new CQBClasses.Resource("104103", "MCWT-1", "WATER TANKERS", "WATER TANKERS", "-", 0),
                 new CQBClasses.Resource("104103101", "MCWT-1.1", "Water Supply", "Water Supply", "111105", 0),

                 new CQBClasses.Resource("104104", "MCRO-1", "ROLLERS", "ROLLERS", "-", 0),
                 new CQBClasses.Resource("104104101", "MCRO-1.1", "Rolling n Compaction", "Compaction", "111105", 0),
                 new CQBClasses.Resource("104104202", "MCRO-1.2", "Asphalt Surface Compaction", "Pneumatic Tyre Roller", "111105", 0),

                 new CQBClasses.Resource("104105", "MCGR-1", "GRADERS", "GRADERS", "-", 0),
                 new CQBClasses.Resource("104105101", "MCGR-1.1", "Grading", "Grader", "111105", 0),

                 new CQBClasses.Resource("104106", "MCGN-1", "GENERATORS", "GENERATORS", "-", 0),
                 new CQBClasses.Resource("104106607", "MCGN-1.1", "Power Generation", "Generator", "111105", 0),

                 new CQBClasses.Resource("104107", "MCPV-1", "PAVERS", "PAVERS", "-", 0),
                 new CQBClasses.Resource("104107101", "MCPV-1.1", "Pavement Finishing", "Pavement Finishing", "111105", 0),

                 new CQBClasses.Resource("104109", "MCLO-1", "LOADERS", "LOADERS", "-", 0),
                 new CQBClasses.Resource("104109101", "MCLO-1.1", "Mateial Loading", "Front End Loader- Crusher", "111105", 0),

                 new CQBClasses.Resource("104117", "MCD", "DOZERS", "OTHER MACHINERY", "-", 0),
                 new CQBClasses.Resource("104117112", "MC-15", "Site Clearance", "Dozer", "111105", 0),


            }; }
            catch (Exception ex)
            {
                // The machinery category is then absent from DaldaDex.Resources, while the other
                // six categories are still appended.
                MessageBox.Show(ex.Message);
                // A fresh empty list is returned, not a shared instance.
                return new List<CQBClasses.Resource>();
            }
        }

        /// <summary>
        /// Returns transportation resources. Item 105101101 is the child ReadResComp names most
        /// widely, with coefficient 0.4614 in concrete structure items, 5 in some earthwork items
        /// and 3 in every concrete mix. It is also a parent with a rent-tipper row and a diesel
        /// row.
        /// </summary>
        public static List<CQBClasses.Resource> ReadResourceTranspotation()
        {
            // A single bad row here empties the whole transportation category.
            try
            {
                // Items 105101102 to 105101107 carry 122101 as their fifth value, which ReadUnits
                // registers as MT.KM. Items 105101101, 105101108 and 105101109 carry 111105 (Hrs).
                return new List<CQBClasses.Resource>(){
                 new CQBClasses.Resource("105101", "TRAN 1", "Transportaion", "Transportaion", "-", 0),
                 new CQBClasses.Resource("105101101", "TRAN 1.01", "Transportation", "Transportation", "111105", 0),
                 new CQBClasses.Resource("105101102", "TRAN 1.02", "GSB Transportation", "GSB Transportation", "122101", 0),
                 new CQBClasses.Resource("105101103", "TRAN 1.03", "WMM Transportation ", "WMM Transportation", "122101", 0),
                 new CQBClasses.Resource("105101104", "TRAN 1.04", "BC Transportation ", "BC Transportation", "122101", 0),
                 new CQBClasses.Resource("105101105", "TRAN 1.05", "DBM Transportation ", "DBM Transportation", "122101", 0),
                 new CQBClasses.Resource("105101106", "TRAN 1.06", "Earth Transportation", "Earth Transportation", "122101", 0),
                 new CQBClasses.Resource("105101107", "TRAN 1.07", "Aggregate Transportation", "Transportaion", "122101", 0),
                 new CQBClasses.Resource("105101108", "TRAN 1.08", "Concrete Transportaion-Transit Mixer", "Transportaion", "111105", 0),
                 new CQBClasses.Resource("105101109", "TRAN 1.09", "Transportaion-Misc", "Transportaion", "111105", 0),


            }; }
            catch (Exception ex)
            {
                // Failure is reported to the user and then treated as an empty category.
                MessageBox.Show(ex.Message);
                // The caller keeps going with services, financial and final items.
                return new List<CQBClasses.Resource>();
            }
        }

        /// <summary>
        /// Returns service resources. ReadResComp gives most concrete structure items the three
        /// services 106161101, 106161102 and 106161103, each at coefficient 1. Other services
        /// attach one-to-one to single final items.
        /// </summary>
        public static List<CQBClasses.Resource> ReadResourceServices()
        {
            // Any exception from these rows is handled by the catch below, which shows the message
            // once for the whole category.
            try
            {
                // Painting service 106161104 is the only child of every NUMBER-PAINT item in
                // ReadResComp. Mastic 106161109 and tar paper 106161112 serve the wearing-coat and
                // bearing items, and stone masonry 106161122 is a child of 110112122.
                return new List<CQBClasses.Resource>(){

                 new CQBClasses.Resource("106103", "SER3", "SER-DBM", "SER-DBM", "-", 0),
                 new CQBClasses.Resource("106103101", "SER3.1", "Ser-Laying of DBM", "Ser-Laying of DBM", "102101", 12),

                 new CQBClasses.Resource("106104", "SER4", "SER-BC", "SER-BC", "-", 0),
                 new CQBClasses.Resource("106104101", "SER4.1", "Ser-Laying of BC", "Ser-Laying of BC", "102101", 12),

                 new CQBClasses.Resource("106105", "SER5", "SER-PLANT", "SER-PLANT", "-", 0),
                 new CQBClasses.Resource("106105101", "SER5.1", "Ser-BC Production(Plant)", "Ser-BC Production(Plant)", "121102", 10),
                 new CQBClasses.Resource("106105103", "SER5.2", "Ser-DBM Production(Plant)", "Ser-DBM Production(Plant)", "121102", 10),
                 new CQBClasses.Resource("106105104", "SER5.3", "Ser-Crusher Operation", "Ser-Crusher Operation", "121102", 10),

                 new CQBClasses.Resource("106161", "SER8", "SER-STRUCTURES", "SER-STRUCTURES", "-", 0),
                 new CQBClasses.Resource("106161101", "SER8.1", "Ser-Concrete Pouring", "Ser-Concrete Pouring", "103104", 220),
                 new CQBClasses.Resource("106161102", "SER8.2", "Ser-Concrete Curing", "Ser-Concrete Curing", "103104", 25),
                 new CQBClasses.Resource("106161103", "SER8.3", "Ser-Concrete- Misc", "Ser-Concrete- Misc", "103104", 50),
                 new CQBClasses.Resource("106161104", "SER8.4", "Ser-Painting of Structure no.", "Ser-Painting of Structure no.", "103104", 250),
                 new CQBClasses.Resource("106161109", "SER8.10", "Ser-Mastic Asphalt", "Ser-Mastic Asphalt", "102101", 600),
                 new CQBClasses.Resource("106161112", "SER8.13", "Ser-Tar Paper Bearing", "Ser-Tar Paper Bearing", "103104", 49),
                 new CQBClasses.Resource("106161122", "SER8.27", "Ser-Stone Masonry", "Ser-Stone Masonary", "103104", 850),


            }; }
            catch (Exception ex)
            {
                // The services category is then skipped.
                MessageBox.Show(ex.Message);
                // An empty list is returned so the combined list still builds.
                return new List<CQBClasses.Resource>();
            }
        }

        /// <summary>
        /// Returns financial resources: machine rents (107102), miscellaneous expenses (107104),
        /// maintenance (107105), interest (107106), depreciation (107107) and plant costs (107108).
        /// ReadResComp links machine variants to these rents. For example, the GR-120K2 grader rows
        /// take rent 107102140 at 1 and diesel 101121101 at 13.
        /// </summary>
        public static List<CQBClasses.Resource> ReadResourceFincial()
        {
            // A failure here leaves out every rent and expense item, though ReadResComp rows still
            // name them by ID.
            try
            {
                // Plant items 107108101 and 107108102 carry 0 here and are parents in ReadResComp,
                // each with coefficient-1 rows for its interest, depreciation and
                // machine-foundation items. 107108102 also takes maintenance 107105102. The
                // bitumen-mix item 101104104 lists 107108102 as a child, so one composition refers
                // to another by ID.
                return new List<CQBClasses.Resource>(){
                 new CQBClasses.Resource("107102", "MCRE-1", "MACHINE RENT", "MACHINE RENT", "-", 0),
                 new CQBClasses.Resource("107102103", "MCRE-1.3", "Rent-Tipper", "Rent-Tipper", "111105", 480),
                 new CQBClasses.Resource("107102105", "MCRE-1.5", "Rent-Water Tanker", "Rent-Water Tanker", "111105", 220),
                 new CQBClasses.Resource("107102106", "MCRE-1.6", "Rent-Grader", "Rent-Grader", "111105", 1000),
                 new CQBClasses.Resource("107102107", "MCRE-1.7", "Rent-Generator DG 125 KVA", "Rent-Generator DG 125 KVA", "111105", 400),
                 new CQBClasses.Resource("107102108", "MCRE-1.8", "Rent-Sensor Paver", "Rent-Sensor Paver", "111105", 1000),
                 new CQBClasses.Resource("107102109", "MCRE-1.9", "Rent-Wet Mix Plant", "Rent-Wet Mix Plant", "111105", 600),
                 new CQBClasses.Resource("107102110", "MCRE-1.10", "Rent-Batch Mix Plant", "Rent-Batch Mix Plant", "103104", 32),
                 new CQBClasses.Resource("107102111", "MCRE-1.11", "Rent-Front End Loader", "Rent-Front End Loader", "111105", 400),
                 new CQBClasses.Resource("107102113", "MCRE-1.14", "Rent-Electric Generator 125 KVA", "Rent-Electric Generator 125 KVA", "111105", 360),
                 new CQBClasses.Resource("107102114", "MCRE-1.15", "Rent-Generator DG 40 KVA", "Rent-Generator DG 40 KVA", "111105", 300),
                 new CQBClasses.Resource("107102115", "MCRE-1.16", "Rent-Generator DG 500 KVA", "Rent-Generator DG 500 KVA", "111105", 600),
                 new CQBClasses.Resource("107102116", "MCRE-1.18", "Rent-Front End Loader-HMP", "Rent-Front End Loader-HMP", "111105", 480),
                 new CQBClasses.Resource("107102117", "MCRE-1.19", "Rent-Pneumatic Tyre Roller", "Rent-Pneumatic Tyre Roller", "111105", 1000),
                 new CQBClasses.Resource("107102118", "MCRE-1.20", "Rent-Generator DG 110 KVA", "Rent-Generator DG 110 KVA", "111105", 500),
                 new CQBClasses.Resource("107102119", "MCRE-1.21", "Rent-Generator DG 750 KVA", "Rent-Generator DG 750 KVA", "111105", 1000),
                 new CQBClasses.Resource("107102123", "MCRE-1.25", "Rent-Concrete Transit Mixer", "Rent-Concrete Transit Mixer", "111105", 480),
                 new CQBClasses.Resource("107102130", "MCRE-1.32", "Rent-Soil Compactor-HRS", "Rent-Soil Compactor-HRS", "111105", 350),
                 new CQBClasses.Resource("107102132", "MCRE-1.35", "Rent-Excavator-200-50", "Rent-Excavator-200-50", "111105", 1000),
                 new CQBClasses.Resource("107102133", "MCRE-1.34", "Rent-Excavator-200-40", "Rent-Excavator-200-40", "111105", 1000),
                 new CQBClasses.Resource("107102134", "MCRE-1.36", "Rent-Excavator-PC200", "Rent-Excavator-PC200", "111105", 1600),
                 new CQBClasses.Resource("107102135", "MCRE-1.37", "Rent-Water Tanker-2516", "Rent-Water Tanker-2516", "111105", 220),
                 new CQBClasses.Resource("107102136", "MCRE-1.38", "Rent-Water Tanker-2518", "Rent-Water Tanker-2518", "111105", 230),
                 new CQBClasses.Resource("107102137", "MCRE-1.39", "Rent-Water Tanker-2523", "Rent-Water Tanker-2523", "111105", 220),
                 new CQBClasses.Resource("107102138", "MCRE-1.401", "Rent-PTR-GRW15", "Rent-PTR-GRW15", "111105", 1000),
                 new CQBClasses.Resource("107102139", "MCRE-1.41", "Rent-PTR-PT220", "Rent-PTR-PT220", "111105", 1200),
                 new CQBClasses.Resource("107102140", "MCRE-1.42", "Rent-GRADER-120K2", "Rent-GRADER-120K2", "111105", 1000),
                 new CQBClasses.Resource("107102141", "MCRE-1.43", "Rent-GRADER-845B", "Rent-GRADER-845B", "111105", 1300),
                 new CQBClasses.Resource("107102142", "MCRE-1.44", "Rent-Sensor Paver-4360IR", "Rent-Sensor Paver-4360IR", "111105", 1000),
                 new CQBClasses.Resource("107102143", "MCRE-1.45", "Rent-Sensor Paver-P5320B", "Rent-Sensor Paver-P5320B", "111105", 1300),
                 new CQBClasses.Resource("107102145", "MCRE-1.47", "Rent-Vibratory Roller-DD 3364", "Rent-Vibratory Roller-DD 3664", "111105", 360),
                 new CQBClasses.Resource("107102147", "MCRE-1.50", "Rent-Front End Loader-Caterpillar 950G", "Rent-Front End Loader-Caterpillar 950G", "111105", 450),
                 new CQBClasses.Resource("107102148", "MCRE-1.51", "Rent-Front End Loader-Volvo L120E", "Rent-Front End Loader-Volvo L120E", "111105", 430),
                 new CQBClasses.Resource("107102149", "MCRE-1.52", "Rent-Soil Compactor- CS533E", "Rent-Soil Compactor- CS533E", "111105", 400),
                 new CQBClasses.Resource("107102150", "MCRE-1.53", "Rent-Soil Compactor- SD110", "Rent-Soil Compactor- SD110", "111105", 350),
                 new CQBClasses.Resource("107102160", "MCRE-1.63", "Rent-Front End Loader-HMP(DBM VG-30)", "Rent-Front End Loader-HMP(DBM VG-30)", "111105", 360),
                 new CQBClasses.Resource("107102161", "MCRE-1.64", "Rent-DOZER-80HP", "MACHINE RENT", "111105", 700),

                 new CQBClasses.Resource("107104", "MCMIS-1", "MISC EXPENSES", "MISC EXPENSES", "-", 0),
                 new CQBClasses.Resource("107104101", "MCMIS-1.1", "Compensation-Earth", "Compensation-Earth", "103104", 41),
                 new CQBClasses.Resource("107104102", "MCMIS-1.2", "Royalty Charges-Earth", "Royalty Charges-Earth", "103104", 166),
                 new CQBClasses.Resource("107104104", "MCMIS-1.4", "Land Rent For BMP Plant", "Land Rent For BMP Plant", "111101", 547.95),
                 new CQBClasses.Resource("107104105", "MCMIS-1.5", "Bouser Unloading Cost", "Bouser Unloading Cost", "121102", 176.76),
                 new CQBClasses.Resource("107104109", "MCMIS-1.9", "Machine Foundation-Crusher", "Machine Foundation-Crusher", "121102", 1.2793),
                 new CQBClasses.Resource("107104110", "MCMIS-1.10", "Royalty-Crusher", "Royalty-Crusher", "121102", 29.17),
                 new CQBClasses.Resource("107104111", "MCMIS-1.11", "Quarrying and Feeding", "Quarrying and Feeding", "121102", 88),
                 new CQBClasses.Resource("107104112", "MCMIS-1.12", "Royalty and Surcharge For Crusher", "Royalty and Surcharge For Crusher", "121102", 106.67),
                 new CQBClasses.Resource("107104113", "MCMIS-1.13", "Machine Foundation-HMP", "Machine Foundation-HMP", "121102", 3.43),
                 new CQBClasses.Resource("107104114", "MCMIS-1.14", "Loading Unloading Cost for Hywa", "Loading Unloading Cost for Hywa", "111105", 480),
                 new CQBClasses.Resource("107104115", "MCMIS-1.15", "Item Finishing Cost", "Item Finishing Cost", "103104", 15),

                 new CQBClasses.Resource("107105", "MCMA-1", "MACHINE MAINTAINACE", "MACHINE Maintenance", "-", 0),
                 new CQBClasses.Resource("107105101", "MCMA-1.1", "Maintanance-BMP", "Maintanance-BMP", "103104", 5),
                 new CQBClasses.Resource("107105102", "MCMA-1.2", "Maintanance-HMP", "Maintanance-HMP", "121102", 10),
                 new CQBClasses.Resource("107105103", "MCMA-1.3", "Maintenance-DG  40 KVA", "Maintenance-DG  40 KVA", "111105", 119.55),
                 new CQBClasses.Resource("107105104", "MCMA-1.4", "Maintenance-DG 110 KVA", "Maintenance-DG 110 KVA", "111105", 394.5),
                 new CQBClasses.Resource("107105105", "MCMA-1.5", "Maintenance-DG 500 KVA", "Maintenance-DG 500 KVA", "111105", 729),
                 new CQBClasses.Resource("107105106", "MCMA-1.6", "Maintenance-DG 750 KVA", "Maintenance-DG 750 KVA", "111105", 1108.5),


                 new CQBClasses.Resource("107106", "MCIN", "MACHINE INTEREST", "MACHINE INTEREST", "-", 0),
                 new CQBClasses.Resource("107106101", "MCIN-1.1", "Interest-Crusher", "Interest-Crusher", "121102", 15.5438),
                 new CQBClasses.Resource("107106102", "MCIN-1.2", "Interest-HMP", "Interest-HMP", "121102", 30.86),


                 new CQBClasses.Resource("107107", "MCDE", "MACHINE DEPRECIATION", "MACHINE DEPRECIATION", "-", 0),
                 new CQBClasses.Resource("107107101", "MCDE-1.1", "Depreciation-Crusher", "Depreciation-Crusher", "121102", 14.3924),
                 new CQBClasses.Resource("107107102", "MCDE-1.2", "Depreciation-HMP", "Depreciation-HMP", "121102", 28.57),

                 new CQBClasses.Resource("107108", "PLT", "PLANT COSTS", "PLANT COSTS", "-", 0),
                 new CQBClasses.Resource("107108101", "PLT-1.1", "CRUSHER", "CRUSHER", "121102", 0),
                 new CQBClasses.Resource("107108102", "PLT-1.2", "HMP", "HMP", "121102", 0),


            }; }
            catch (Exception ex)
            {
                // The message box blocks until dismissed, and the category then comes back empty.
                MessageBox.Show(ex.Message);
                // ReadResource appends nothing for financial items in that case.
                return new List<CQBClasses.Resource>();
            }
        }


        /// <summary>
        /// Returns the final work items under headers 110101 to 110105, 110112, 110113, 110116 and
        /// 110117. IDs 110106 to 110111, 110114 and 110115 are not used. Item rows carry long
        /// specification text as their fourth value and 0 as their last value. Most item IDs here
        /// are parents in ReadResComp; 110105103 and 110117115 are among those that have no rows
        /// there.
        /// </summary>
        public static List<CQBClasses.Resource> ReadResourceFinalRes()
        {
            // Failures here only affect the final items. The other categories are already in the
            // local list in ReadResource.
            try
            {
                // The same text can repeat across structure types. In ReadResComp, 110112112 and
                // 110113136 share the same seven children with identical coefficients. 110116136
                // has those seven plus 101102120 at 1 and 105101101 at 13.77.
                return new List<CQBClasses.Resource>(){
                 new CQBClasses.Resource("110101", "SCW", "Site Cleaning Work", "Site Cleaning Work", "-", 0),
                 new CQBClasses.Resource("110101101", "SCW-01", "SCW-CnG", "Clearing and grubbing road land including uprooting rank vegetation grass bushes shrubs saplings  and trees girth up to 300 mm removal of stumps of trees cut earlier  and disposal of unserviceable materials and stacking of serviceable material up to a lead of 1000m including removal and disposal of top organic soil not exceeding in 150 mm thickness as per MoRTH specification clause 201", "102101", 0),

                 new CQBClasses.Resource("110102", "EXC", "EW Excavation", "Excavation", "-", 0),
                 new CQBClasses.Resource("110102101", "EXC-01", "EXC-Excavation for Road", "Roadway excavation necessary for construction of roadway complete as per Technical Specifications Clause 301. In all type of Soil", "103104", 0),

                 new CQBClasses.Resource("110103", "EW", "Earth Work", "Earth Work", "-", 0),
                 new CQBClasses.Resource("110103101", "EW-01", "EW-Embankment", "Providing and Construction of embankment with approved  materials from borrow areas complete as  per  Technical Specification Clause 305 with all leads and lifts.", "103104", 0),
                 new CQBClasses.Resource("110103102", "EW-02", "EW-Subgrade", "Construction of subgrade with approved material satisfying  the requirements of minimum soaked CBR value as indicated  in the drawings including all leads and lifts complete  as per Technical Specifications Clause 305.", "103104", 0),
                 new CQBClasses.Resource("110103103", "EW-04", "EW-Earthen Shoulder", "Construction of Earthen Shoulders with approved material/selected soil i/c  excavation all lifts & leads i/c grading to required slope & camber and compacting using vibratory roller of 80 to 100 kN static weight to meet requirement as per relevant clause of 400.", "103104", 0),

                 new CQBClasses.Resource("110104", "SBC", "Sub Base And Base Course", "Sub Base And Base Course", "-", 0),
                 new CQBClasses.Resource("110104101", "SBC-01", "SBC-GSB", "Construction of Granular Sub-Base by providing close graded Material mixing in a mechanical mix plant at OMC carriage of mixed Material to work site spreading in uniform layers with motor grader on prepared surface and compacting with vibratory power roller to achieve the desired densityG-I complete as per clause 401", "103104", 0),
                 new CQBClasses.Resource("110104102", "SBC-02", "SBC-WMM", "Providing laying spreading and compacting graded stone aggregate to Wet Mix Macadam specification including premixing the Material with water at OMC in mechanical mix plant carriage of mixed Material by tipper to site laying in uniform layers with paver in sub- base / base course on well prepared surface and compacting with vibratory roller to achieve the desired density.", "103104", 0),

                 new CQBClasses.Resource("110105", "FP", "Flexible Pavement", "Flexible Pavement", "-", 0),
                 new CQBClasses.Resource("110105103", "FP-03", "FP-DBM", "FP-DBM (VG-40)", "103104", 0),
                 new CQBClasses.Resource("110105104", "FP-05", "FP-BC", "BC (VG-40)", "103104", 0),

                 new CQBClasses.Resource("110112", "CUL 1", "Culvert", "Culvert", "-", 0),
                 new CQBClasses.Resource("110112101", "CUL 1.01", "CUL-ERWK-EXCS", "Excavation for Structures (Earth work in excavation of foundation of structures as per drawing and technical specification  including setting out  construction of shoring and bracing  removal of stumps and other deleterious matter  dressing of sides and bottom and backfilling with approved material.) In all types of soil", "103104", 0),
                 new CQBClasses.Resource("110112102", "CUL 1.02", "CUL-M15-PCC", "Providing and laying in position Plain Cement Concrete of Grade M 15 in levelling course below foundations complete as per drawings and Technical Specifications", "103104", 0),
                 new CQBClasses.Resource("110112107", "CUL 1.03", "CUL-M25-RCC", "Providing and laying in position Reinforced Cement Concrete in box cell structures and slab culverts Wing walls Retaining walls for culverts complete as per drawings and Technical Specifications", "103104", 0),
                 new CQBClasses.Resource("110112109", "CUL 1.04", "CUL-HSD-REIN-ALL", "Supplying Fitting and Placing un-coated Fe 500 TMT-HYSD bar Reinforcement in Box cells Retaining walls Wing walls complete as per Drawing and Technical Specifications", "121102", 0),
                 new CQBClasses.Resource("110112110", "CUL 1.05", "CUL-WEEP-HOLE", "Providing weep holes in Brick masonry/Plain/Reinforced concrete abutment  wing wall/return wall with 100 mm dia AC pipe extending through the full width of the structure with slope of 1V :20H towards drawing foce. Complete as per drawing and Technical specifications", "131101", 0),
                 new CQBClasses.Resource("110112112", "CUL 1.06", "CUL-FILTER-MEDIA", "Providing and laying of Filter media with granular materials/stone crushed aggregates satisfying the requirements laid down in clause 2504.2.2. of MoRTH specifications to a thickness of not less than 600 mm with smaller size towards the soil and bigger size towards the wall and provided over the entire surface behind abutment  wing wall and return wall to the full height compacted to a firm condition complete as per drawing and technical specification.", "103104", 0),
                 new CQBClasses.Resource("110112115", "CUL 1.07", "CUL-DRAN-SPOT", "Providing and fixing Drainage Spouts complete as per drawing and Technical specification.", "131101", 0),
                 new CQBClasses.Resource("110112116", "CUL 1.08", "CUL-NUMBER-PAINT", "Providing & Painting of structure no. span arrangement and flow directions complete as per drawings and Technical Specifications Section 800.", "131101", 0),
                 new CQBClasses.Resource("110112117", "CUL 1.09", "CUL-PITCH-SLOPE", "Providing and laying Pitching on slopes laid over prepared filter media including boulder apron laid dry in front of toe of embankment complete as per drawing and Technical specifications.", "103104", 0),
                 new CQBClasses.Resource("110112120", "CUL 1.10", "CUL-FLEX-APRON", "Flexible Apron :Construction of flexible apron 1 m thick comprising of loose stone boulders weighing not less than 40 kg beyond curtain wall.", "103104", 0),
                 new CQBClasses.Resource("110112121", "CUL 1.11", "CUL-FILTER-PITCH", "Providing and laying Filter material underneath pitching in slopes complete as per drawing and Technical specification", "103104", 0),
                 new CQBClasses.Resource("110112122", "CUL 1.12", "CUL-STONE-MASNARY", "Curtain wall complete as per drawing and Technical specification. Stone masonary in cement mortor (1:3)", "103104", 0),



                 new CQBClasses.Resource("110113", "VUP 1", "Vehicular Underpass", "Vehicular Underpass", "-", 0),
                 new CQBClasses.Resource("110113102", "VUP 1.01", "VUP-ERWK-EXCS", "Excavation for Structures (Earth work in excavation of foundation of structures as per drawing and technical specification  including setting out  construction of shoring and bracing  removal of stumps and other deleterious matter  dressing of sides and bottom and backfilling with approved material.)", "103104", 0),
                 new CQBClasses.Resource("110113103", "VUP 1.03", "VUP-FND-PCCM15", "Plain/Reinforced Cement Concrete in Open Foundation complete as per Drawing and Technical Specifications.Ref. to Technical specification", "103104", 0),
                 new CQBClasses.Resource("110113107", "VUP 1.05", "VUP-FND-RCCM35", "Plain/Reinforced Cement Concrete in Open Foundation complete as per Drawing and Technical Specifications.Ref. to Technical specification", "103104", 0),
                 new CQBClasses.Resource("110113110", "VUP 1.07", "VUP-BOX-SUBSM35", "Providing and laying in position Plain/Reinforced cement concrete in sub-structure complete as per drawing and technical specifications", "103104", 0),
                 new CQBClasses.Resource("110113112", "VUP 1.09", "VUP-BOX-SUPSM35", "Providing and Placing Reinforced/ Prestressed cement concrete in super-structure as per drawing and Technical Specififications", "103104", 0),
                 new CQBClasses.Resource("110113121", "VUP 1.11", "VUP-WEAR-COAT", "Mastic Asphalt 25mm", "103104", 0),
                 new CQBClasses.Resource("110113124", "VUP 1.13", "VUP-BEAR-TAR-PAP", "Providing and laying Tar paper bearing /Bitumen paper on abutment as a bearing for receiving RCC work in superstructure tar paper bearing shall be of reinforced bitumen laminated craft paper congormuing to IS 1398.", "102101", 0),
                 new CQBClasses.Resource("110113131", "VUP 1.15", "VUP-APSLAB-PCCM15", "PCC M15 Grade leveling course below approach slab complete as per drawing and Technical specification", "103104", 0),
                 new CQBClasses.Resource("110113132", "VUP 1.17", "VUP-APSLAB-RCCM30", "Reinforced cement concrete Grade M30 in approach slab including reinforcement and formwork complete as per drawing and Technical specification", "103104", 0),
                 new CQBClasses.Resource("110113133", "VUP 1.19", "VUP-CBAR-M40", "Provision of an Reinforced cement concrete Crash barrier at the edges of the road approaches to bridge structures and medians constructed with M-40 grade concrete with HYSD reinforcement  @ 36 Kg / Rmt & 0.3 cum of concrete per Rmt conforming to IRC:21", "101102", 0),
                 new CQBClasses.Resource("110113136", "VUP 1.21", "VUP-FILTER-MEDIA", "Providing and laying of Filter media with granular materials/stone crushed aggregates satisfying the requirements laid down in clause 2504.2.2. of MoRTH specifications to a thickness of not less than 600 mm with smaller size towards the soil and bigger size towards the wall and provided over the entire surface behind abutment  wing wall and return wall to the full height compacted to a firm condition complete as per drawing and technical specification.", "103104", 0),
                 new CQBClasses.Resource("110113137", "VUP 1.23", "VUP-WEEP-HOLE", "Providing weep holes in Brick masonry/Plain/Reinforced concrete abutment  wing wall/return wall with 100 mm dia AC pipe extending through the full width of the structure with slope of 1V :20H towards drawing foce. Complete as per drawing and Technical specifications", "131101", 0),
                 new CQBClasses.Resource("110113138", "VUP 1.25", "VUP-HSD-REIN-ALL", "Supplying Fitting and Placing un-coated Fe 500 TMT -HYSD bar Reinforcement in Foundation complete as per Drawing and Technical Specifications", "121102", 0),
                 new CQBClasses.Resource("110113145", "VUP 1.27", "VUP-NUMBER-PAINT", "Providing & Painting structure no. span arrangement and flow directions complete as per drawings and Technical Specifications Section 800.", "131101", 0),
                 new CQBClasses.Resource("110113147", "VUP 1888", "VUP-RET-PCCM15", "Vehicular Underpass", "103104", 0),
                 new CQBClasses.Resource("110113148", "VUP 1 7777", "VUP-RET-RCCM30", "Vehicular Underpass", "103104", 0),


                 new CQBClasses.Resource("110116", "MNB 1", "Minor Bridge", "Minor Bridge", "-", 0),
                 new CQBClasses.Resource("110116102", "MNB 1.01", "MNB-ERWK-EXCS", "Excavation for Structures (Earth work in excavation of foundation of structures as per drawing and technical specification  including setting out  construction of shoring and bracing  removal of stumps and other deleterious matter  dressing of sides and bottom and backfilling with approved material.)", "103104", 0),
                 new CQBClasses.Resource("110116103", "MNB 1.02", "MNB-FND-PCCM15", "Plain/Reinforced Cement Concrete in Open Foundation complete as per Drawing and Technical Specifications.Ref. to Technical specification", "103104", 0),
                 new CQBClasses.Resource("110116104", "MNB 1.03", "MNB-RET-PCCM15", "Plain/Reinforced Cement Concrete in Open Foundation complete as per Drawing and Technical Specifications.Ref. to Technical specification", "103104", 0),
                 new CQBClasses.Resource("110116106", "MNB 1.04", "MNB-RET-RCCM30", "Plain/Reinforced Cement Concrete in Open Foundation complete as per Drawing and Technical Specifications.Ref. to Technical specification", "103104", 0),
                 new CQBClasses.Resource("110116107", "MNB 1.05", "MNB-FND-RCCM35", "Plain/Reinforced Cement Concrete in Open Foundation complete as per Drawing and Technical Specifications.Ref. to Technical specification", "103104", 0),
                 new CQBClasses.Resource("110116110", "MNB 1.06", "MNB-SUBS-RCCM35", "Providing and laying in position Plain/Reinforced cement concrete in sub-structure complete as per drawing and technical specifications", "103104", 0),
                 new CQBClasses.Resource("110116112", "MNB 1.07", "MNB-SUPS-RCCM35", "Providing and Placing Reinforced/ Prestressed cement concrete in super-structure as per drawing and Technical Specififications", "103104", 0),
                 new CQBClasses.Resource("110116121", "MNB 1.08", "MNB-WEAR-COAT", "Mastic Asphalt 25mm", "103104", 0),
                 new CQBClasses.Resource("110116129", "MNB 1.09", "MNB-FLEX-APRON", "Flexible Apron :Construction of flexible apron 1 m thick comprising of loose stone boulders weighing not less than 40 kg beyond curtain wall.", "103104", 0),
                 new CQBClasses.Resource("110116131", "MNB 1.10", "MNB-APSLAB-PCCM15", "PCC M15 Grade leveling course below approach slab complete as per drawing and Technical specification", "103104", 0),
                 new CQBClasses.Resource("110116132", "MNB 1.11", "MNB-APSLAB-RCCM30", "Reinforced cement concrete Grade M30 in approach slab including reinforcement and formwork complete as per drawing and Technical specification", "103104", 0),
                 new CQBClasses.Resource("110116133", "MNB 1.12", "MNB-CBAR-M40", "Provision of an Reinforced cement concrete Crash barrier at the edges of the road approaches to bridge structures and medians constructed with M-40 grade concrete with HYSD reinforcement  @ 36 Kg / Rmt & 0.3 cum of concrete per Rmt conforming to IRC:21", "101102", 0),
                 new CQBClasses.Resource("110116134", "MNB 1.13", "MNB-DRAN-SPOT", "Providing and fixing Drainage Spouts complete as per drawing and Technical specification.", "131101", 0),
                 new CQBClasses.Resource("110116136", "MNB 1.14", "MNB-FILTER-MEDIA", "Providing and laying of Filter media with granular materials/stone crushed aggregates satisfying the requirements laid down in clause 2504.2.2. of MoRTH specifications to a thickness of not less than 600 mm with smaller size towards the soil and bigger size towards the wall and provided over the entire surface behind abutment  wing wall and return wall to the full height compacted to a firm condition complete as per drawing and technical specification.", "103104", 0),
                 new CQBClasses.Resource("110116137", "MNB 1.15", "MNB-WEEP-HOLE", "Providing weep holes in Brick masonry/Plain/Reinforced concrete abutment  wing wall/return wall with 100 mm dia AC pipe extending through the full width of the structure with slope of 1V :20H towards drawing foce. Complete as per drawing and Technical specifications", "131101", 0),
                 new CQBClasses.Resource("110116138", "MNB 1.16", "MNB-HSD-REIN-ALL", "Supplying Fitting and Placing un-coated Fe 500 TMT -HYSD bar Reinforcement in Foundation complete as per Drawing and Technical Specifications", "121102", 0),
                 new CQBClasses.Resource("110116141", "MNB 1.17", "MNB-BFILL-BFILL", "Back filling behind abutment  wing wall and return wall complete as per drawing and Technical specification", "103104", 0),
                 new CQBClasses.Resource("110116143", "MNB 1.18", "MNB-PITCH-SLOPE", "Providing and laying Pitching on slopes laid over prepared filter media including boulder apron laid dry in front of toe of embankment complete as per drawing and Technical specifications.", "103104", 0),
                 new CQBClasses.Resource("110116144", "MNB 1.19", "MNB-FILTER-PITCH", "Providing and laying Filter material underneath pitching in slopes complete as per drawing and Technical specification", "103104", 0),
                 new CQBClasses.Resource("110116145", "MNB 1.20", "MNB-NUMBER-PAINT", "Providing & Painting structure no. span arrangement and flow directions complete as per drawings and Technical Specifications Section 800.", "131101", 0),



                 new CQBClasses.Resource("110117", "LVUP1", "Light Vechicular Underpass", "LVUP", "-", 0),
                 new CQBClasses.Resource("110117101", "LVUP 1.01", "LVUP-ERWK-EXCS", "All types of soil including backfilling up to ground level with approved material as directed by Engineer-in-Charge_Earth work in excavation for foundation of structures as per drawings and technical specifications including setting out construction of sh", "103104", 0),
                 new CQBClasses.Resource("110117102", "LVUP 1.02", "LVUP-FND-PCCM15", "Providing & laying levelling course in PCC M15 for foundations complete as per drawings and technical specification", "103104", 0),
                 new CQBClasses.Resource("110117103", "LVUP 1.03", "LVUP-RET-RCCM30", "RCC M30_Providing & laying concrete for retaining strucutres like wing-return curtain wall toe wall head wall etc including formwork excluding reinforcement complete as per drawing technical specification", "103104", 0),
                 new CQBClasses.Resource("110117104", "LVUP 1.04", "LVUP-FND-RCCM35", "RCC M35_Providing & laying foundation concrete for piers abutments wing walls retaining walls etc including formwork machinery and workmanship complete as per drawing and technical specification", "103104", 0),
                 new CQBClasses.Resource("110117105", "LVUP 1.05", "LVUP-SUBS-RCCM35", "RCC M35_Providing & laying substructure concrete for piers abutments columns shafts portal stems counterforts etc including formwork machinery and workmanship complete as per drawing and technical specification", "103104", 0),
                 new CQBClasses.Resource("110117106", "LVUP 1.06", "LVUP-BEAR-TAR-PAP", "Providing and fixing in position tar paper  craft paper bearing  complete as per specification and as directed by the engineer", "102101", 0),
                 new CQBClasses.Resource("110117107", "LVUP 1.07", "LVUP-BOX-FNDM35", "Foundation_Reinforced cement concrete in RCC M35 for box type structures including necessary formwork machinery and workmanship complete as per drawing and technical specification", "103104", 0),
                 new CQBClasses.Resource("110117108", "LVUP 1.08", "LVUP-BOX-SUBSM35", "Substructure_Reinforced cement concrete in RCC M35 for box type structures including necessary formwork machinery and workmanship complete as per drawing and technical specification", "103104", 0),
                 new CQBClasses.Resource("110117109", "LVUP 1.09", "LVUP-BOX-SUPSM35", "Superstructure_Reinforced cement concrete in RCC M35 for box type structures including necessary formwork machinery and workmanship complete as per drawing and technical specification", "103104", 0),
                 new CQBClasses.Resource("110117110", "LVUP 1.10", "LVUP-WEAR-COAT", "Providing and laying bituminous wearing coat comprising 50 mm thk BC+3mm thk asphalt seal total 53mm thickness using crushed aggregates of grading-I premixed with bituminous binder and filler transporting the hot mix to work site laying with a hydrostatic", "102101", 0),
                 new CQBClasses.Resource("110117111", "LVUP 1.11", "LVUP-APSLAB-M15", "PCC M15_Providing & laying concrete in approach slab including shuttering and reinforcement complete as per drawing and technical specification", "103104", 0),
                 new CQBClasses.Resource("110117112", "LVUP 1.12", "LVUP-APSLAB-M30", "RCC M30_Providing & laying concrete in approach slab including shuttering and reinforcement complete as per drawing and technical specification", "103104", 0),
                 new CQBClasses.Resource("110117113", "LVUP 1.13", "LVUP-CBAR-M40", "Providing and constructing RCC M40 crash barrier including centering shuttering and reinforcement etc. all complete as per technical specifications", "101102", 0),
                 new CQBClasses.Resource("110117115", "LVUP 1.14", "LVUP-STRIP-SEAL", "Providing and laying of strip seal expansion joint catering to maximum horizontal movement up to 70mm complete as per approved drawing and standard specifications to be installed by manufacturer/supplier or their authorized representative ensuring complia", "101101", 0),
                 new CQBClasses.Resource("110117117", "LVUP 1.15", "LVUP-FILTER-MEDIA", "Providing and laying of filter media behind walls of abutment retaining wall etc with granular materials / stone crushed aggregates satisfying the requirements laid down in MoRTH to a thickness of not less than 600 mm with smaller size towards the soil an", "103104", 0),
                 new CQBClasses.Resource("110117118", "LVUP 1.16", "LVUP-WEEP-HOLE", "Providing weep holes in plain  reinforced concrete abutment  wing wall return wall with 100 mm dia PVC pipe extending through the full width of the structure with slope of 1V as to 20H towards drawing face complete as per drawing and technical specificati", "131102", 0),
                 new CQBClasses.Resource("110117119", "LVUP 1.17", "LVUP-HSD-REIN-ALL", "Supplying fitting and placing HYSD-TMT reinforcement Fe-500 grade in foundation substructure and superstructure complete as per drawing technical specification section and as directed by engineer", "121102", 0),
                 new CQBClasses.Resource("110117121", "LVUP 1.18", "LVUP-NUMBER-PAINT", "Printing of structure number span arrangement & flow direction of any shade with synthetic enamel paint black or any other approved colour to give an even shade as complete as per technical specifications and as directed by the engineer incharge", "131102", 0),
                 new CQBClasses.Resource("110117122", "LVUP1222", "LVUP-RET-PCCM15", "LVUP", "103104", 0),



            }; }
            catch (Exception ex)
            {
                // The final items are missing after this message, and compositions that name them
                // as parents are still built, since ReadResComp never looks them up.
                MessageBox.Show(ex.Message);
                // A new empty list is returned to keep the caller's AddRange working.
                return new List<CQBClasses.Resource>();
            }
        }

        /// <summary>
        /// Builds resource compositions, each naming a parent resource ID and listing child IDs
        /// with coefficients. Rows are written as ResCompositionT objects in one list and then
        /// grouped by parent ID. Rows for one parent may be split across the method; for example,
        /// 110103102 has rows near the start, in the middle and near the end. Nothing here reads
        /// DaldaDex.Resources or checks that an ID exists. Calling the method twice appends a
        /// second set with the same indices.
        /// </summary>
        public static void ReadResComp()
        {
            // Exceptions end in the empty catch with no message, unlike the resource readers. A
            // sequence string that Convert.ToInt32 rejects in any one row therefore drops every
            // composition.
            try
            {
                // Rows are added in source order, and that order decides both each composition's
                // index and the order of children inside it.
                List<ResCompositionT> xLstResComp = new List<ResCompositionT>();
                #region Excavation 

                // The sixth argument is the coefficient kept in xQty, and the second and fifth
                // strings are variant labels. Here VR-DD 3364 matches the label on the 104104101
                // roller rows near the end, but ResCompositionT keeps neither label. 110105104 is
                // the first parent ID in the list, so its composition gets index 0.
                xLstResComp.Add(new ResCompositionT("1", "110105104", "Default", "104104101", "VR-DD 3364", 0.00568));
                // With these two rows, 110105104 gets two ResQty entries: index 0 for 104104101 at
                // 0.00568 and index 1 for 105101108 at 12.1. No other row names this parent.
                xLstResComp.Add(new ResCompositionT("2", "110105104", "Default", "105101108", "Default", 12.1));
                // 110103102 first appears here, so it is the second distinct parent and gets index
                // 1. These four rows become its ResQty entries 0 to 3. The row with sequence 498
                // adds entry 4, and sequences 591 to 596 add entries 5 to 10, giving eleven
                // children in all.
                xLstResComp.Add(new ResCompositionT("3", "110103102", "Default", "107104114", "Direct", 0.02));
                xLstResComp.Add(new ResCompositionT("4", "110103102", "Default", "107104115", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("5", "110103102", "Default", "105101101", "Default", 5));
                xLstResComp.Add(new ResCompositionT("6", "110103102", "Default", "104101506", "EX PC200", 0.0143));
                // 110116141 is the third distinct parent (index 2). Its eleven rows, sequences 7
                // to 17, sit together, so its ResQty indices 0 to 10 follow sequence order
                // exactly.
                xLstResComp.Add(new ResCompositionT("7", "110116141", "Default", "104105101", "GR-120K2", 0.0143));
                xLstResComp.Add(new ResCompositionT("8", "110116141", "Default", "103101102", "Direct", 0.001));
                xLstResComp.Add(new ResCompositionT("9", "110116141", "Default", "103101101", "Direct", 0.008));
                xLstResComp.Add(new ResCompositionT("10", "110116141", "Default", "104104101", "VR-DD 3364", 0.0125));
                // Water 101119137 takes 60 here. The coefficient is stored exactly as written, and
                // this method does no unit conversion.
                xLstResComp.Add(new ResCompositionT("11", "110116141", "Default", "101119137", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("12", "110116141", "Default", "104103101", "WT-2516", 0.0071));
                xLstResComp.Add(new ResCompositionT("13", "110116141", "Default", "107104114", "Direct", 0.02));
                xLstResComp.Add(new ResCompositionT("14", "110116141", "Default", "107104115", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("15", "110116141", "Default", "105101101", "Default", 5));
                // 101102119 is itself a parent at sequences 149 and 150, so this child points by
                // ID to a further composition.
                xLstResComp.Add(new ResCompositionT("16", "110116141", "Default", "101102119", "Default", 1));

                xLstResComp.Add(new ResCompositionT("17", "110116141", "Default", "104101506", "EX 200- 50", 0.02));
                // 104103101 has three labelled variants: WT-2516, WT-2518 and WT-2523. Grouping
                // uses only the parent ID, so these seven rows form one composition, index 3, with
                // ResQty 0 to 6 in this order: diesel 6, 107102135 1, water 0, diesel 4, 107102136
                // 1, diesel 6.67, 107102137 1.
                xLstResComp.Add(new ResCompositionT("18", "104103101", "WT-2516", "101121101", "Direct", 6));
                xLstResComp.Add(new ResCompositionT("19", "104103101", "WT-2516", "107102135", "Direct", 1));
                // A coefficient of 0 is stored like any other, and the row still yields a ResQty
                // entry.
                xLstResComp.Add(new ResCompositionT("20", "104103101", "WT-2516", "101119137", "Direct", 0));
                xLstResComp.Add(new ResCompositionT("21", "104103101", "WT-2518", "101121101", "Direct", 4));

                xLstResComp.Add(new ResCompositionT("22", "104103101", "WT-2518", "107102136", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("23", "104103101", "WT-2523", "101121101", "Direct", 6.67));
                xLstResComp.Add(new ResCompositionT("24", "104103101", "WT-2523", "107102137", "Direct", 1));


                // 110116136 (index 4) collects nine children. Its 105101101 row carries 13.77, the
                // only use of that coefficient in this method.
                xLstResComp.Add(new ResCompositionT("25", "110116136", "Default", "101102120", "Default", 1));
                xLstResComp.Add(new ResCompositionT("26", "110116136", "Default", "103101102", "Direct", 0.00125));
                xLstResComp.Add(new ResCompositionT("27", "110116136", "Default", "103101101", "Direct", 0.0025));
                xLstResComp.Add(new ResCompositionT("28", "110116136", "Default", "104104101", "VR-DD 3364", 0.0125));
                xLstResComp.Add(new ResCompositionT("29", "110116136", "Default", "101119137", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("30", "110116136", "Default", "104103101", "WT-2516", 0.00714));
                xLstResComp.Add(new ResCompositionT("31", "110116136", "Default", "107104114", "Direct", 0.0167));
                xLstResComp.Add(new ResCompositionT("32", "110116136", "Default", "104105101", "GR-120K2", 0.0143));
                xLstResComp.Add(new ResCompositionT("33", "110116136", "Default", "105101101", "Default", 13.77));
                // 110116144 repeats the first eight children of 110116136 with the same
                // coefficients, in the same order, and has no 105101101 row.
                xLstResComp.Add(new ResCompositionT("34", "110116144", "Default", "101102120", "Default", 1));
                xLstResComp.Add(new ResCompositionT("35", "110116144", "Default", "103101102", "Direct", 0.00125));
                xLstResComp.Add(new ResCompositionT("36", "110116144", "Default", "103101101", "Direct", 0.0025));
                xLstResComp.Add(new ResCompositionT("37", "110116144", "Default", "104104101", "VR-DD 3364", 0.0125));
                xLstResComp.Add(new ResCompositionT("38", "110116144", "Default", "101119137", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("39", "110116144", "Default", "104103101", "WT-2516", 0.00714));
                xLstResComp.Add(new ResCompositionT("40", "110116144", "Default", "107104114", "Direct", 0.0167));
                xLstResComp.Add(new ResCompositionT("41", "110116144", "Default", "104105101", "GR-120K2", 0.0143));


                // Sequence numbers jump from 41 to 50. xSeqNo is never read when compositions are
                // built, so gaps in sequence numbers do not change the result. These four rows
                // give plant item 107108102 its interest, maintenance, depreciation and foundation
                // children, each at 1.
                xLstResComp.Add(new ResCompositionT("50", "107108102", "Default", "107106102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("51", "107108102", "Default", "107105102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("52", "107108102", "Default", "107107102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("53", "107108102", "Default", "107104113", "Direct", 1));
                // A single-row parent such as 110112115 still becomes a composition, with one
                // ResQty at index 0.
                xLstResComp.Add(new ResCompositionT("54", "110112115", "Default", "101119119", "Direct", 1));
                // 101120137 is a material composite built from 101113123, 101113124 and concrete
                // 101105707. The concrete row's coefficient of 0 still produces a ResQty with xQty
                // 0.
                xLstResComp.Add(new ResCompositionT("57", "101120137", "Default", "101113123", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("58", "101120137", "Default", "101113124", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("59", "101120137", "Default", "101105707", "CBP-SP70", 0));

                // 110112122 takes composite 101120134, which is itself a parent at sequences 286
                // to 289, plus stone-masonry service 106161122.
                xLstResComp.Add(new ResCompositionT("66", "110112122", "Default", "101120134", "Default", 1));
                xLstResComp.Add(new ResCompositionT("67", "110112122", "Default", "106161122", "Direct", 1));
                // 110112101 uses a six-row pattern shared with 110113102, 110116102 and 110117101.
                // The pattern is: 103101102 0.002, 103101101 0.004, roller 0.008, water 20, tanker
                // WT-2516 0.004, and an EX 200- 40 excavator at 0.0167. For 110116102 these rows
                // are split between sequence 97 and sequences 482 to 486.
                xLstResComp.Add(new ResCompositionT("68", "110112101", "Default", "103101102", "Direct", 0.002));
                xLstResComp.Add(new ResCompositionT("69", "110112101", "Default", "103101101", "Direct", 0.004));
                xLstResComp.Add(new ResCompositionT("70", "110112101", "Default", "104104101", "VR-DD 3364", 0.008));
                xLstResComp.Add(new ResCompositionT("71", "110112101", "Default", "101119137", "Direct", 20));
                xLstResComp.Add(new ResCompositionT("72", "110112101", "Default", "104103101", "WT-2516", 0.004));
                xLstResComp.Add(new ResCompositionT("74", "110112101", "Default", "104101506", "EX 200- 40", 0.0167));
                // 110112120 pairs pitching labour 103101107 at 1 with composite 101120127 at 1.25.
                // The same two children and coefficients recur for 110116129, 110112117 and
                // 110116143.
                xLstResComp.Add(new ResCompositionT("75", "110112120", "Default", "103101107", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("76", "110112120", "Default", "101120127", "Default", 1.25));


                // The Dozer 140HP and Dozer 80 HP rows use the same IDs and coefficients. Both
                // land in the single composition for 104117112, which therefore lists diesel 12
                // twice and 107102161 at 1 twice.
                xLstResComp.Add(new ResCompositionT("77", "104117112", "Dozer 140HP", "101121101", "Direct", 12));
                xLstResComp.Add(new ResCompositionT("78", "104117112", "Dozer 140HP", "107102161", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("79", "104117112", "Dozer 80 HP", "101121101", "Direct", 12));
                xLstResComp.Add(new ResCompositionT("80", "104117112", "Dozer 80 HP", "107102161", "Direct", 1));
                // Transport items 105101102 and 105101103, and later 105101101, 105101108 and
                // 105101109, all take rent tipper 107102103 at 0.00514 and diesel 101121101 at
                // 0.032.
                xLstResComp.Add(new ResCompositionT("81", "105101102", "Default", "107102103", "Direct", 0.00514));
                xLstResComp.Add(new ResCompositionT("82", "105101102", "Default", "101121101", "Direct", 0.032));
                // 101104104 has thirteen rows in this block, making it index 14. The children are
                // generator DG 500, plant 107108102, production service 106105101, bowser cost
                // 107104105, loader 104109101, transport 105101101, three aggregate sizes, filler
                // 101102106, bitumen 101104102 and two oils. Plant, generator, loader and
                // transport are parents themselves.
                xLstResComp.Add(new ResCompositionT("83", "101104104", "Default", "104106607", "DG 500", 0.01));
                xLstResComp.Add(new ResCompositionT("84", "101104104", "Default", "107108102", "Default", 1));
                xLstResComp.Add(new ResCompositionT("85", "101104104", "Default", "106105101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("86", "101104104", "Default", "107104105", "Direct", 0.054));
                xLstResComp.Add(new ResCompositionT("87", "101104104", "Default", "104109101", "Default", 0.006));

                xLstResComp.Add(new ResCompositionT("88", "101104104", "Default", "105101101", "Default", 1));

                // Aggregates 101102104, 101102102 and 101102105 take 0.28, 0.3 and 0.4. Bitumen
                // 101104102 takes 0.054, the same figure as bowser cost 107104105 above.
                xLstResComp.Add(new ResCompositionT("89", "101104104", "Default", "101102104", "Default", 0.28));
                xLstResComp.Add(new ResCompositionT("90", "101104104", "Default", "101102102", "Default", 0.3));
                xLstResComp.Add(new ResCompositionT("91", "101104104", "Default", "101102105", "Default", 0.4));
                xLstResComp.Add(new ResCompositionT("92", "101104104", "Default", "101102106", "Direct", 0.02));
                xLstResComp.Add(new ResCompositionT("93", "101104104", "Default", "101104102", "Direct", 0.054));
                xLstResComp.Add(new ResCompositionT("94", "101104104", "Default", "101119144", "Direct", 0.54));
                xLstResComp.Add(new ResCompositionT("95", "101104104", "Default", "101119143", "Direct", 6.5));

                // 101104106 (index 15) has rows in four places: this one, sequences 200 and 201,
                // 409 to 412, and 604. Grouping keeps that order, so its eight ResQty entries are:
                // 101102105 0.4, 104102910 0.0069, 105101101 1, 101102106 0.02, 101104102 0.045,
                // 101119144 0.45, 101102104 0.28, 101102102 0.3.
                xLstResComp.Add(new ResCompositionT("96", "101104106", "Default", "101102105", "Default", 0.4));
                xLstResComp.Add(new ResCompositionT("97", "110116102", "Default", "104101506", "EX 200- 40", 0.0167));
                xLstResComp.Add(new ResCompositionT("98", "110116129", "Default", "103101107", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("99", "110116129", "Default", "101120127", "Default", 1.25));
                // A 110104102 row interrupts the 110116107 rows. Grouping still gives 110116107
                // (index 18) all five children. 110104102 gets index 19 because that interrupting
                // row is the first time its ID appears.
                xLstResComp.Add(new ResCompositionT("100", "110116107", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("101", "110116107", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("102", "110116107", "Default", "106161102", "Direct", 1));
                // This is the first 110104102 row, so the roller becomes ResQty 0 of that
                // composition. The rest arrive at sequences 110, 112 and 601 to 603.
                xLstResComp.Add(new ResCompositionT("103", "110104102", "Default", "104104101", "VR-DD 3364", 0.0125));
                xLstResComp.Add(new ResCompositionT("104", "110116107", "Default", "106161103", "Direct", 1));
                // 101105606 carries the label CBP-SP70, the same string used as the parent label
                // on its own mix rows at sequences 459 to 470. The label itself is not stored.
                xLstResComp.Add(new ResCompositionT("105", "110116107", "Default", "101105606", "CBP-SP70", 1));
                // Items 110116137, 110116134, 110116145 and 110112116 each map to one child at
                // coefficient 1: PVC pipe 101119123, drainage spouts 101119119, or painting
                // service 106161104.
                xLstResComp.Add(new ResCompositionT("106", "110116137", "Default", "101119123", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("107", "110116134", "Default", "101119119", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("108", "110116145", "Default", "106161104", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("109", "110112116", "Default", "106161104", "Direct", 1));
                // Composite 101120143 at 1 is a parent itself, at sequences 255 to 260.
                xLstResComp.Add(new ResCompositionT("110", "110104102", "Default", "101120143", "Default", 1));

                xLstResComp.Add(new ResCompositionT("112", "110104102", "Default", "107104114", "Direct", 0.0167));

                // 110117117 repeats the seven filter children of 110112112 and 110113136 with
                // identical coefficients.
                xLstResComp.Add(new ResCompositionT("114", "110117117", "Default", "103101102", "Direct", 0.00125));
                xLstResComp.Add(new ResCompositionT("115", "110117117", "Default", "103101101", "Direct", 0.0025));
                xLstResComp.Add(new ResCompositionT("116", "110117117", "Default", "104104101", "VR-DD 3364", 0.0125));
                xLstResComp.Add(new ResCompositionT("117", "110117117", "Default", "101119137", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("118", "110117117", "Default", "104103101", "WT-2516", 0.00714));
                xLstResComp.Add(new ResCompositionT("119", "110117117", "Default", "107104114", "Direct", 0.0167));
                xLstResComp.Add(new ResCompositionT("120", "110117117", "Default", "104105101", "GR-120K2", 0.0143));

                // Concrete structure items follow one five-row shape: transport 105101101 at
                // 0.4614, services 106161101 to 106161103 at 1 each, and one concrete item at 1.
                // Here the concrete is 101105505. Row order differs between items, which changes
                // only the ResQty indices.
                xLstResComp.Add(new ResCompositionT("128", "110117103", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("129", "110117103", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("130", "110117103", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("131", "110117103", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("132", "110117103", "Default", "101105505", "CBP-SP70", 1));
                // 110117104 uses the same shape with 101105606.
                xLstResComp.Add(new ResCompositionT("133", "110117104", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("134", "110117104", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("135", "110117104", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("136", "110117104", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("137", "110117104", "Default", "101105606", "CBP-SP70", 1));

                // Single-child items: the weep-hole item takes PVC pipe 101119123 and the paint
                // item takes 106161104, each at 1.
                xLstResComp.Add(new ResCompositionT("143", "110117118", "Default", "101119123", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("144", "110117121", "Default", "106161104", "Direct", 1));

                // Tipper items 104102911 and 104102910 each take rent tipper 107102103 at 1 and
                // diesel at 7. The transport items use 0.00514 and 0.032 for the same two
                // children.
                xLstResComp.Add(new ResCompositionT("147", "104102911", "Default", "107102103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("148", "104102911", "Default", "101121101", "Direct", 7));
                // 101102119 has a nonzero last value (208) in ReadResourceMaterial and still has
                // children here: compensation 107104101 and royalty 107104102, each at 1.
                xLstResComp.Add(new ResCompositionT("149", "101102119", "Default", "107104101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("150", "101102119", "Default", "107104102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("151", "104102910", "Default", "107102103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("152", "104102910", "Default", "101121101", "Direct", 7));
                // Three grader variants share parent 104105101: Grader 80 HP with diesel 10 and
                // rent 107102161, GR-120K2 with 13 and 107102140, and GR-845B with 12 and
                // 107102141. The resulting composition lists all six rows in this order.
                xLstResComp.Add(new ResCompositionT("155", "104105101", "Grader 80 HP", "101121101", "Direct", 10));
                xLstResComp.Add(new ResCompositionT("156", "104105101", "Grader 80 HP", "107102161", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("157", "104105101", "GR-120K2", "101121101", "Direct", 13));
                xLstResComp.Add(new ResCompositionT("158", "104105101", "GR-120K2", "107102140", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("159", "104105101", "GR-845B", "101121101", "Direct", 12));
                xLstResComp.Add(new ResCompositionT("160", "104105101", "GR-845B", "107102141", "Direct", 1));

                // 110103103 has ten rows in one block: grader, supervisor, labour, roller, water,
                // tanker, loading cost 107104114, finishing cost 107104115, MURUM 101102119, and
                // an EX 200- 60 excavator at 0.01667.
                xLstResComp.Add(new ResCompositionT("161", "110103103", "Default", "104105101", "GR-120K2", 0.0143));
                xLstResComp.Add(new ResCompositionT("162", "110103103", "Default", "103101102", "Direct", 0.001));
                xLstResComp.Add(new ResCompositionT("164", "110103103", "Default", "103101101", "Direct", 0.008));
                xLstResComp.Add(new ResCompositionT("165", "110103103", "Default", "104104101", "VR-DD 3364", 0.0125));
                xLstResComp.Add(new ResCompositionT("166", "110103103", "Default", "101119137", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("167", "110103103", "Default", "104103101", "WT-2516", 0.0071));
                xLstResComp.Add(new ResCompositionT("168", "110103103", "Default", "107104114", "Direct", 0.02));
                xLstResComp.Add(new ResCompositionT("169", "110103103", "Default", "107104115", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("170", "110103103", "Default", "101102119", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("171", "110103103", "Default", "104101506", "EX 200- 60", 0.01667));
                // 110116104 uses the concrete shape with 101105202, whose mix rows are sequences
                // 423 to 434.
                xLstResComp.Add(new ResCompositionT("172", "110116104", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("173", "110116104", "Default", "101105202", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("174", "110116104", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("175", "110116104", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("176", "110116104", "Default", "106161103", "Direct", 1));

                // Tar-paper service 106161112 and mastic service 106161109 attach one-to-one, at
                // 1, to 110117106 and 110117110.
                xLstResComp.Add(new ResCompositionT("177", "110117106", "Default", "106161112", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("178", "110117110", "Default", "106161109", "Direct", 1));

                // 110117113 takes 101113123 and 101113124 at 1. The same pair is used by
                // 110113133, 110116133 and composite 101120137.
                xLstResComp.Add(new ResCompositionT("182", "110117113", "Default", "101113123", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("183", "110117113", "Default", "101113124", "Direct", 1));
                // 110112121's rows are split: four here and three at sequences 402 to 404. Its
                // ResQty order is water 60, 103101102, 103101101, roller, tanker, 107104114,
                // grader.
                xLstResComp.Add(new ResCompositionT("186", "110112121", "Default", "101119137", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("192", "110112121", "Default", "103101102", "Direct", 0.00125));
                xLstResComp.Add(new ResCompositionT("193", "110112121", "Default", "103101101", "Direct", 0.0025));
                xLstResComp.Add(new ResCompositionT("194", "110112121", "Default", "104104101", "VR-DD 3364", 0.0125));
                // These two 101104106 rows become its ResQty 1 and 2, because its first row came
                // earlier at sequence 96.
                xLstResComp.Add(new ResCompositionT("200", "101104106", "Default", "104102910", "Default", 0.0069));
                xLstResComp.Add(new ResCompositionT("201", "101104106", "Default", "105101101", "Default", 1));
                // 110102101 resembles the excavation pattern but has roller 0.005 and an extra
                // loading-cost row, 107104114 at 0.02.
                xLstResComp.Add(new ResCompositionT("202", "110102101", "Default", "103101102", "Direct", 0.002));
                xLstResComp.Add(new ResCompositionT("203", "110102101", "Default", "103101101", "Direct", 0.004));
                xLstResComp.Add(new ResCompositionT("204", "110102101", "Default", "104104101", "VR-DD 3364", 0.005));
                xLstResComp.Add(new ResCompositionT("205", "110102101", "Default", "101119137", "Direct", 20));
                xLstResComp.Add(new ResCompositionT("206", "110102101", "Default", "104103101", "WT-2516", 0.004));
                xLstResComp.Add(new ResCompositionT("208", "110102101", "Default", "107104114", "Direct", 0.02));
                xLstResComp.Add(new ResCompositionT("209", "110102101", "Default", "104101506", "EX 200- 40", 0.0167));

                // Paver variants SP-P5320B and SP-4360IR each pair a rent item with diesel 12 or
                // 13. Rent comes before diesel for SP-P5320B and after it for SP-4360IR, which
                // only swaps ResQty indices.
                xLstResComp.Add(new ResCompositionT("210", "104107101", "SP-P5320B", "107102143", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("211", "104107101", "SP-P5320B", "101121101", "Direct", 12));
                xLstResComp.Add(new ResCompositionT("212", "104107101", "SP-4360IR", "101121101", "Direct", 13));
                xLstResComp.Add(new ResCompositionT("213", "104107101", "SP-4360IR", "107102142", "Direct", 1));
                // 104101506 has four variants. EX 200- 40 takes rent 107102133, diesel 13 and
                // engine oil 0.3. EX 200- 50 and EX 200- 60 both take rent 107102132, with diesel
                // 14 and 15. EX PC200 takes rent 107102134 and diesel 16. All nine rows form one
                // composition.
                xLstResComp.Add(new ResCompositionT("214", "104101506", "EX 200- 40", "107102133", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("215", "104101506", "EX 200- 40", "101121101", "Direct", 13));
                xLstResComp.Add(new ResCompositionT("216", "104101506", "EX 200- 40", "101121102", "Direct", 0.3));
                // This row repeats sequence number 216 from the row above. xSeqNo is not read
                // during grouping, so both rows are kept as separate ResQty entries.
                xLstResComp.Add(new ResCompositionT("216", "104101506", "EX 200- 50", "107102132", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("217", "104101506", "EX 200- 50", "101121101", "Direct", 14));
                xLstResComp.Add(new ResCompositionT("218", "104101506", "EX 200- 60", "107102132", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("219", "104101506", "EX 200- 60", "101121101", "Direct", 15));
                xLstResComp.Add(new ResCompositionT("220", "104101506", "EX PC200", "107102134", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("221", "104101506", "EX PC200", "101121101", "Direct", 16));
                // 110113131 uses the five-row concrete shape with 101105202, with the concrete row
                // first instead of last.
                xLstResComp.Add(new ResCompositionT("222", "110113131", "Default", "101105202", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("223", "110113131", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("224", "110113131", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("225", "110113131", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("226", "110113131", "Default", "105101101", "Default", 0.4614));
                // Single child: PVC pipe at 1 for the VUP weep-hole item.
                xLstResComp.Add(new ResCompositionT("227", "110113137", "Default", "101119123", "Direct", 1));
                // 110112107 takes 101105404, whose mix rows are sequences 413 to 422.
                xLstResComp.Add(new ResCompositionT("228", "110112107", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("229", "110112107", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("230", "110112107", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("231", "110112107", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("232", "110112107", "Default", "101105404", "CBP-SP70", 1));
                // Pitching labour 1 and stone-pitch composite 1.25, as for 110112120.
                xLstResComp.Add(new ResCompositionT("233", "110112117", "Default", "103101107", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("234", "110112117", "Default", "101120127", "Default", 1.25));

                // 110112112 carries the seven filter children shared with 110113136 and 110117117.
                xLstResComp.Add(new ResCompositionT("236", "110112112", "Default", "103101102", "Direct", 0.00125));
                xLstResComp.Add(new ResCompositionT("237", "110112112", "Default", "103101101", "Direct", 0.0025));
                xLstResComp.Add(new ResCompositionT("238", "110112112", "Default", "104104101", "VR-DD 3364", 0.0125));
                xLstResComp.Add(new ResCompositionT("239", "110112112", "Default", "101119137", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("240", "110112112", "Default", "104103101", "WT-2516", 0.00714));
                xLstResComp.Add(new ResCompositionT("241", "110112112", "Default", "107104114", "Direct", 0.0167));
                xLstResComp.Add(new ResCompositionT("242", "110112112", "Default", "104105101", "GR-120K2", 0.0143));

                // 110103101 has nine rows. It shares the earthwork children of 110116141 but has
                // no finishing cost 107104115 and no 105101101, and uses an EX 200- 50 excavator
                // at 0.02.
                xLstResComp.Add(new ResCompositionT("244", "110103101", "Default", "104104101", "VR-DD 3364", 0.0125));
                xLstResComp.Add(new ResCompositionT("245", "110103101", "Default", "101119137", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("246", "110103101", "Default", "104103101", "WT-2516", 0.0071));
                xLstResComp.Add(new ResCompositionT("247", "110103101", "Default", "104105101", "GR-120K2", 0.0143));
                xLstResComp.Add(new ResCompositionT("248", "110103101", "Default", "103101102", "Direct", 0.001));
                xLstResComp.Add(new ResCompositionT("249", "110103101", "Default", "103101101", "Direct", 0.008));
                xLstResComp.Add(new ResCompositionT("250", "110103101", "Default", "107104114", "Direct", 0.02));
                xLstResComp.Add(new ResCompositionT("252", "110103101", "Default", "101102119", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("253", "110103101", "Default", "104101506", "EX 200- 50", 0.02));

                // Composite 101120143 takes generator DG 500 at 0.007, tanker WT-2518 at 0.00714,
                // water 60 and loading cost 0.0167. It is the child of 110104102 at sequence 110.
                xLstResComp.Add(new ResCompositionT("255", "101120143", "Default", "104106607", "DG 500", 0.007));
                xLstResComp.Add(new ResCompositionT("257", "101120143", "Default", "104103101", "WT-2518", 0.00714));
                xLstResComp.Add(new ResCompositionT("258", "101120143", "Default", "101119137", "Direct", 60));

                xLstResComp.Add(new ResCompositionT("260", "101120143", "Default", "107104114", "Direct", 0.0167));

                // 110117111 uses the concrete shape with 101105202.
                xLstResComp.Add(new ResCompositionT("261", "110117111", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("262", "110117111", "Default", "101105202", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("263", "110117111", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("264", "110117111", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("265", "110117111", "Default", "106161103", "Direct", 1));


                // 110116103's rows start with two services, so its ResQty order is 106161102,
                // 106161103, 105101101, 101105202, 106161101.
                xLstResComp.Add(new ResCompositionT("272", "110116103", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("273", "110116103", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("274", "110116103", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("275", "110116103", "Default", "101105202", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("276", "110116103", "Default", "106161101", "Direct", 1));

                // Same pitching pair as 110112120 and 110116129.
                xLstResComp.Add(new ResCompositionT("277", "110116143", "Default", "103101107", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("278", "110116143", "Default", "101120127", "Default", 1.25));

                // 110116112 uses the concrete shape with 101105606.
                xLstResComp.Add(new ResCompositionT("279", "110116112", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("280", "110116112", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("281", "110116112", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("282", "110116112", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("283", "110116112", "Default", "101105606", "CBP-SP70", 1));

                // Loader 104109101 has one variant, Default: rent 107102111 at 1 and diesel 10.
                xLstResComp.Add(new ResCompositionT("284", "104109101", "Default", "107102111", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("285", "104109101", "Default", "101121101", "Direct", 10));
                // Composite 101120134 takes boulder apron 1.65, PPC cement 101103103 at 112.765,
                // crushing sand 0.565 and stone boulder 0. It is the child of 110112122 at
                // sequence 66.
                xLstResComp.Add(new ResCompositionT("286", "101120134", "Default", "101102115", "Direct",1.65));
                xLstResComp.Add(new ResCompositionT("287", "101120134", "Default", "101103103", "Direct", 112.765));
                xLstResComp.Add(new ResCompositionT("288", "101120134", "Default", "101102118", "Direct", 0.565));
                xLstResComp.Add(new ResCompositionT("289", "101120134", "Default", "101102114", "Direct",0));
                // Transport item 105101103 takes the same rent-tipper and diesel coefficients as
                // 105101102.
                xLstResComp.Add(new ResCompositionT("290", "105101103", "Default", "107102103", "Direct", 0.00514));
                xLstResComp.Add(new ResCompositionT("291", "105101103", "Default", "101121101", "Direct", 0.032));

                // 110117122 uses the concrete shape with 101105202.
                xLstResComp.Add(new ResCompositionT("301", "110117122", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("302", "110117122", "Default", "101105202", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("303", "110117122", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("304", "110117122", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("305", "110117122", "Default", "106161103", "Direct", 1));

                #endregion
                #region Concrete 

                // 110113147 uses the concrete shape with 101105202.
                xLstResComp.Add(new ResCompositionT("306", "110113147", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("307", "110113147", "Default", "101105202", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("308", "110113147", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("309", "110113147", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("310", "110113147", "Default", "106161103", "Direct", 1));

                // 110113148 uses the concrete shape with 101105505.
                xLstResComp.Add(new ResCompositionT("311", "110113148", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("312", "110113148", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("313", "110113148", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("314", "110113148", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("315", "110113148", "Default", "101105505", "CBP-SP70", 1));

                // Mix rows for 101105707 under the parent label CBP-SP70: water 160, admixture
                // 101106101 3.33, aggregate 101102104 0.485, aggregate 101102103 0.73, cement
                // 101103101 400, sand 101102107 0.508, transport 3. Across the mixes, cement runs
                // 290, 320, 340, 370, 375 and 400 for 101105202 to 101105707.
                xLstResComp.Add(new ResCompositionT("316", "101105707", "CBP-SP70", "101119137", "Direct", 160));
                xLstResComp.Add(new ResCompositionT("317", "101105707", "CBP-SP70", "101106101", "Direct", 3.33));
                xLstResComp.Add(new ResCompositionT("318", "101105707", "CBP-SP70", "101102104", "Default", 0.485));
                xLstResComp.Add(new ResCompositionT("319", "101105707", "CBP-SP70", "101102103", "Default", 0.73));
                xLstResComp.Add(new ResCompositionT("325", "101105707", "CBP-SP70", "101103101", "Direct", 400));
                xLstResComp.Add(new ResCompositionT("326", "101105707", "CBP-SP70", "101102107", "Direct", 0.508));
                xLstResComp.Add(new ResCompositionT("327", "101105707", "CBP-SP70", "105101101", "Default", 3));


                // 110117105 uses the concrete shape with 101105606.
                xLstResComp.Add(new ResCompositionT("328", "110117105", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("329", "110117105", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("330", "110117105", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("331", "110117105", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("332", "110117105", "Default", "101105606", "CBP-SP70", 1));
                // 110113136's seven filter rows begin with the tanker, so its ResQty order differs
                // from 110112112 while the set of children and coefficients is the same.
                xLstResComp.Add(new ResCompositionT("333", "110113136", "Default", "104103101", "WT-2516", 0.00714));
                xLstResComp.Add(new ResCompositionT("334", "110113136", "Default", "107104114", "Direct", 0.0167));
                xLstResComp.Add(new ResCompositionT("335", "110113136", "Default", "104105101", "GR-120K2", 0.0143));

                xLstResComp.Add(new ResCompositionT("338", "110113136", "Default", "103101102", "Direct", 0.00125));
                xLstResComp.Add(new ResCompositionT("339", "110113136", "Default", "103101101", "Direct", 0.0025));
                xLstResComp.Add(new ResCompositionT("340", "110113136", "Default", "104104101", "VR-DD 3364", 0.0125));
                xLstResComp.Add(new ResCompositionT("341", "110113136", "Default", "101119137", "Direct", 60));


                // 110113102 follows the six-row excavation pattern exactly.
                xLstResComp.Add(new ResCompositionT("342", "110113102", "Default", "103101102", "Direct", 0.002));
                xLstResComp.Add(new ResCompositionT("343", "110113102", "Default", "103101101", "Direct", 0.004));
                xLstResComp.Add(new ResCompositionT("344", "110113102", "Default", "104104101", "VR-DD 3364", 0.008));
                xLstResComp.Add(new ResCompositionT("345", "110113102", "Default", "101119137", "Direct", 20));
                xLstResComp.Add(new ResCompositionT("346", "110113102", "Default", "104103101", "WT-2516", 0.004));
                xLstResComp.Add(new ResCompositionT("348", "110113102", "Default", "104101506", "EX 200- 40", 0.0167));
                // Mastic service at 1 for the VUP wearing-coat item.
                xLstResComp.Add(new ResCompositionT("349", "110113121", "Default", "106161109", "Direct", 1));

                // 110113107 uses the concrete shape with 101105606, and 110113145 then takes
                // painting at 1.
                xLstResComp.Add(new ResCompositionT("350", "110113107", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("351", "110113107", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("352", "110113107", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("353", "110113107", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("354", "110113107", "Default", "101105606", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("355", "110113145", "Default", "106161104", "Direct", 1));

                // Reinforcement items take composite 101120119 at 1 and steel-binding labour
                // 103101106 at 1: 110113138 here, then 110117119, 110116138 and 110112109.
                // 101120119 itself takes binding wire 101119135 at 11.
                xLstResComp.Add(new ResCompositionT("356", "110113138", "Default", "101120119", "Default", 1));
                xLstResComp.Add(new ResCompositionT("357", "110113138", "Default", "103101106", "Direct", 1));

                // 110113112 uses the concrete shape with 101105606.
                xLstResComp.Add(new ResCompositionT("358", "110113112", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("359", "110113112", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("360", "110113112", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("361", "110113112", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("362", "110113112", "Default", "101105606", "CBP-SP70", 1));

                // Mastic at 1 for the minor-bridge wearing coat.
                xLstResComp.Add(new ResCompositionT("363", "110116121", "Default", "106161109", "Direct", 1));


                // 110117112 uses the concrete shape with 101105505.
                xLstResComp.Add(new ResCompositionT("364", "110117112", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("365", "110117112", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("366", "110117112", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("367", "110117112", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("368", "110117112", "Default", "101105505", "CBP-SP70", 1));

                // Same reinforcement pair as 110113138.
                xLstResComp.Add(new ResCompositionT("369", "110117119", "Default", "101120119", "Default", 1));
                xLstResComp.Add(new ResCompositionT("370", "110117119", "Default", "103101106", "Direct", 1));


                // These rows make 105101101, the most widely used transport child, a parent too:
                // rent tipper 0.00514 and diesel 0.032.
                xLstResComp.Add(new ResCompositionT("371", "105101101", "Default", "107102103", "Direct", 0.00514));
                xLstResComp.Add(new ResCompositionT("372", "105101101", "Default", "101121101", "Direct", 0.032));

                // 105101108, the child of 110105104 at 12.1, gets the same two children.
                xLstResComp.Add(new ResCompositionT("373", "105101108", "Default", "107102103", "Direct", 0.00514));
                xLstResComp.Add(new ResCompositionT("374", "105101108", "Default", "101121101", "Direct", 0.032));

                // 105101109 takes the same pair, although no row in this method names it as a
                // child.
                xLstResComp.Add(new ResCompositionT("375", "105101109", "Default", "107102103", "Direct", 0.00514));
                xLstResComp.Add(new ResCompositionT("376", "105101109", "Default", "101121101", "Direct", 0.032));

                // Crusher plant 107108101 takes depreciation 107107101, interest 107106101 and
                // foundation 107104109, each at 1, without a maintenance row.
                xLstResComp.Add(new ResCompositionT("379", "107108101", "Default", "107107101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("380", "107108101", "Default", "107106101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("381", "107108101", "Default", "107104109", "Direct", 1));


                // 110117107 uses the concrete shape with 101105606.
                xLstResComp.Add(new ResCompositionT("382", "110117107", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("383", "110117107", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("384", "110117107", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("385", "110117107", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("386", "110117107", "Default", "101105606", "CBP-SP70", 1));
                // 110117108 gets two rows here and three at sequences 579 to 581. Its composition
                // ends up with five children in the order 105101101, 106161101, 106161102,
                // 106161103, 101105606.
                xLstResComp.Add(new ResCompositionT("387", "110117108", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("388", "110117108", "Default", "106161101", "Direct", 1));
                // Generator 104106607 variants. DG 500 takes maintenance 107105105, rent 107102115
                // and diesel 60. DG 750 takes rent 107102119, diesel 90 and maintenance 107105106.
                // DG 110 takes rent 107102118, diesel 30 and maintenance 107105104. DG 125 and EG
                // 125 take diesel 10 with rents 107102107 and 107102113. DG 40 follows at
                // sequences 499 to 501, and all share one composition.
                xLstResComp.Add(new ResCompositionT("389", "104106607", "DG 500", "107105105","Direct",1));
                xLstResComp.Add(new ResCompositionT("390", "104106607", "DG 500", "107102115", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("391", "104106607", "DG 500", "101121101", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("392", "104106607", "DG 750", "107102119", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("393", "104106607", "DG 750", "101121101", "Direct", 90));
                xLstResComp.Add(new ResCompositionT("394", "104106607", "DG 750", "107105106", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("395", "104106607", "DG 110", "107102118", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("396", "104106607", "DG 110", "101121101", "Direct", 30));
                xLstResComp.Add(new ResCompositionT("397", "104106607", "DG 110", "107105104", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("398", "104106607", "DG 125", "101121101", "Direct", 10));
                xLstResComp.Add(new ResCompositionT("399", "104106607", "DG 125", "107102107", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("400", "104106607", "EG 125", "101121101", "Direct", 10));
                xLstResComp.Add(new ResCompositionT("401", "104106607", "EG 125", "107102113", "Direct", 1));

                // Remaining three rows of 110112121; they become its ResQty 4 to 6.
                xLstResComp.Add(new ResCompositionT("402", "110112121", "Default", "104103101", "WT-2516", 0.00714));
                xLstResComp.Add(new ResCompositionT("403", "110112121", "Default", "107104114", "Direct", 0.0167));
                xLstResComp.Add(new ResCompositionT("404", "110112121", "Default", "104105101", "GR-120K2", 0.0143));



                // Same reinforcement pair for 110116138.
                xLstResComp.Add(new ResCompositionT("407", "110116138", "Default", "101120119", "Default", 1));
                xLstResComp.Add(new ResCompositionT("408", "110116138", "Default", "103101106", "Direct", 1));

                // These four rows become ResQty 3 to 6 of 101104106.
                xLstResComp.Add(new ResCompositionT("409", "101104106", "Default", "101102106", "Direct", 0.02));
                xLstResComp.Add(new ResCompositionT("410", "101104106", "Default", "101104102", "Direct", 0.045));
                xLstResComp.Add(new ResCompositionT("411", "101104106", "Default", "101119144", "Direct", 0.45));
                xLstResComp.Add(new ResCompositionT("412", "101104106", "Default", "101102104", "Default", 0.28));

                // Mix for 101105404: cement 340, sand 0.5267, water 153, admixture 3.06,
                // aggregates 0.503 and 0.756, transport 3.
                xLstResComp.Add(new ResCompositionT("413", "101105404", "CBP-SP70", "101103101", "Direct", 340));
                xLstResComp.Add(new ResCompositionT("414", "101105404", "CBP-SP70", "101102107", "Direct", 0.5267));
                xLstResComp.Add(new ResCompositionT("415", "101105404", "CBP-SP70", "101119137", "Direct", 153));
                xLstResComp.Add(new ResCompositionT("416", "101105404", "CBP-SP70", "101106101", "Direct", 3.06));
                xLstResComp.Add(new ResCompositionT("417", "101105404", "CBP-SP70", "101102104", "Default", 0.503));
                xLstResComp.Add(new ResCompositionT("418", "101105404", "CBP-SP70", "101102103", "Default", 0.756));
                xLstResComp.Add(new ResCompositionT("422", "101105404", "CBP-SP70", "105101101", "Default", 3));


                // Mix for 101105202: admixture 2.61, aggregates 0.519 and 0.781, cement 290, sand
                // 0.544, water 145, transport 3.
                xLstResComp.Add(new ResCompositionT("423", "101105202", "CBP-SP70", "101106101", "Direct", 2.61));
                xLstResComp.Add(new ResCompositionT("424", "101105202", "CBP-SP70", "101102104", "Default", 0.519));
                xLstResComp.Add(new ResCompositionT("425", "101105202", "CBP-SP70", "101102103", "Default", 0.781));
                xLstResComp.Add(new ResCompositionT("426", "101105202", "CBP-SP70", "101103101", "Direct", 290));
                xLstResComp.Add(new ResCompositionT("427", "101105202", "CBP-SP70", "101102107", "Direct", 0.544));
                xLstResComp.Add(new ResCompositionT("428", "101105202", "CBP-SP70", "101119137", "Direct", 145));
                xLstResComp.Add(new ResCompositionT("434", "101105202", "CBP-SP70", "105101101", "Default", 3));


                // Mix for 101105303: water 144, admixture 2.56, aggregates 0.513 and 0.772, cement
                // 320, sand 0.5373, transport 3.
                xLstResComp.Add(new ResCompositionT("437", "101105303", "CBP-SP70", "101119137", "Direct", 144));
                xLstResComp.Add(new ResCompositionT("438", "101105303", "CBP-SP70", "101106101", "Direct", 2.56));
                xLstResComp.Add(new ResCompositionT("439", "101105303", "CBP-SP70", "101102104", "Default", 0.513));
                xLstResComp.Add(new ResCompositionT("440", "101105303", "CBP-SP70", "101102103", "Default", 0.772));
                xLstResComp.Add(new ResCompositionT("441", "101105303", "CBP-SP70", "101103101", "Direct", 320));
                xLstResComp.Add(new ResCompositionT("442", "101105303", "CBP-SP70", "101102107", "Direct", 0.5373));
                xLstResComp.Add(new ResCompositionT("446", "101105303", "CBP-SP70", "105101101", "Default", 3));


                // Mix for 101105505: admixture 3.33, aggregates 0.492 and 0.74, cement 370, sand
                // 0.5153, water 159, transport 3.
                xLstResComp.Add(new ResCompositionT("448", "101105505", "CBP-SP70", "101106101", "Direct", 3.33));
                xLstResComp.Add(new ResCompositionT("449", "101105505", "CBP-SP70", "101102104", "Default", 0.492));
                xLstResComp.Add(new ResCompositionT("450", "101105505", "CBP-SP70", "101102103", "Default", 0.74));
                xLstResComp.Add(new ResCompositionT("451", "101105505", "CBP-SP70", "101103101", "Direct", 370));
                xLstResComp.Add(new ResCompositionT("452", "101105505", "CBP-SP70", "101102107", "Direct", 0.5153));
                xLstResComp.Add(new ResCompositionT("453", "101105505", "CBP-SP70", "101119137", "Direct", 159));
                xLstResComp.Add(new ResCompositionT("458", "101105505", "CBP-SP70", "105101101", "Default", 3));


                // Mix for 101105606: cement 375, sand 0.508, water 159, admixture 3.33, aggregates
                // 0.485 and 0.73, transport 3. These match the 101105707 figures except cement,
                // which is 400 there.
                xLstResComp.Add(new ResCompositionT("459", "101105606", "CBP-SP70", "101103101", "Direct", 375));
                xLstResComp.Add(new ResCompositionT("465", "101105606", "CBP-SP70", "101102107", "Direct", 0.508));
                xLstResComp.Add(new ResCompositionT("466", "101105606", "CBP-SP70", "101119137", "Direct", 159));
                xLstResComp.Add(new ResCompositionT("467", "101105606", "CBP-SP70", "101106101", "Direct", 3.33));
                xLstResComp.Add(new ResCompositionT("468", "101105606", "CBP-SP70", "101102104", "Default", 0.485));
                xLstResComp.Add(new ResCompositionT("469", "101105606", "CBP-SP70", "101102103", "Default", 0.73));
                xLstResComp.Add(new ResCompositionT("470", "101105606", "CBP-SP70", "105101101", "Default", 3));

                #endregion
                #region Common for Substructure/Superstructure/Box type structure.
                // 110116106 uses the concrete shape with 101105505.
                xLstResComp.Add(new ResCompositionT("471", "110116106", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("472", "110116106", "Default", "101105505", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("473", "110116106", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("474", "110116106", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("475", "110116106", "Default", "106161103", "Direct", 1));
                // 110116131 uses the concrete shape with 101105202.
                xLstResComp.Add(new ResCompositionT("476", "110116131", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("477", "110116131", "Default", "101105202", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("478", "110116131", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("479", "110116131", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("480", "110116131", "Default", "106161103", "Direct", 1));
                // These five rows complete 110116102 after its excavator row at sequence 97, so
                // its ResQty order starts with the excavator.
                xLstResComp.Add(new ResCompositionT("482", "110116102", "Default", "103101101", "Direct", 0.004));
                xLstResComp.Add(new ResCompositionT("483", "110116102", "Default", "104104101", "VR-DD 3364", 0.008));
                xLstResComp.Add(new ResCompositionT("484", "110116102", "Default", "101119137", "Direct", 20));
                xLstResComp.Add(new ResCompositionT("485", "110116102", "Default", "104103101", "WT-2516", 0.004));
                xLstResComp.Add(new ResCompositionT("486", "110116102", "Default", "103101102", "Direct", 0.002));

                // 110113133 and 110116133 take the two 101113 items at 1.
                xLstResComp.Add(new ResCompositionT("489", "110113133", "Default", "101113123", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("490", "110113133", "Default", "101113124", "Direct", 1));

                xLstResComp.Add(new ResCompositionT("495", "110116133", "Default", "101113123", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("496", "110116133", "Default", "101113124", "Direct", 1));


                // This single row is entry 4 of 110103102's composition, between the earlier four
                // rows and the later six.
                xLstResComp.Add(new ResCompositionT("498", "110103102", "Default", "101102119", "Direct", 1));

                // DG 40 rows: diesel 7, maintenance 107105103, rent 107102114. They are appended
                // to the 104106607 composition after the EG 125 rows.
                xLstResComp.Add(new ResCompositionT("499", "104106607", "DG 40", "101121101", "Direct", 7));
                xLstResComp.Add(new ResCompositionT("500", "104106607", "DG 40", "107105103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("501", "104106607", "DG 40", "107102114", "Direct", 1));



                // Same reinforcement pair for 110112109.
                xLstResComp.Add(new ResCompositionT("502", "110112109", "Default", "101120119", "Default", 1));
                xLstResComp.Add(new ResCompositionT("503", "110112109", "Default", "103101106", "Direct", 1));



                // 110116110 uses the concrete shape with 101105606.
                xLstResComp.Add(new ResCompositionT("504", "110116110", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("505", "110116110", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("506", "110116110", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("507", "110116110", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("508", "110116110", "Default", "101105606", "CBP-SP70", 1));



                // Roller 104104101 has one variant, VR-DD 3364, with diesel 9 and rent 107102145;
                // every 104104101 child row in this method uses that label. 104104202 has two
                // variants: PTR-PT220 (diesel 8, rent 107102139) and PTR-GRW15 (diesel 10, rent
                // 107102138).
                xLstResComp.Add(new ResCompositionT("509", "104104101", "VR-DD 3364", "101121101", "Direct", 9));
                xLstResComp.Add(new ResCompositionT("510", "104104101", "VR-DD 3364", "107102145", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("511", "104104202", "PTR-PT220", "101121101", "Direct", 8));
                xLstResComp.Add(new ResCompositionT("512", "104104202", "PTR-PT220", "107102139", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("513", "104104202", "PTR-GRW15", "101121101", "Direct", 10));
                xLstResComp.Add(new ResCompositionT("514", "104104202", "PTR-GRW15", "107102138", "Direct", 1));
                // Clearing item 110101101 takes dozer 104117112 at 0.002, labelled Dozer 140HP,
                // and tipper 104102911 at 0.0009.
                xLstResComp.Add(new ResCompositionT("517", "110101101", "Default", "104117112", "Dozer 140HP", 0.002));
                xLstResComp.Add(new ResCompositionT("518", "110101101", "Default", "104102911", "Default", 0.0009));

                // 110104101 has eight rows: labour, roller, water, tanker, loading cost, grader,
                // supervisor, and aggregate 101102105 at 0.1.
                xLstResComp.Add(new ResCompositionT("519", "110104101", "Default", "103101101", "Direct", 0.0025));
                xLstResComp.Add(new ResCompositionT("520", "110104101", "Default", "104104101", "VR-DD 3364", 0.0125));
                xLstResComp.Add(new ResCompositionT("521", "110104101", "Default", "101119137", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("522", "110104101", "Default", "104103101", "WT-2516", 0.00714));
                xLstResComp.Add(new ResCompositionT("523", "110104101", "Default", "107104114", "Direct", 0.0167));
                xLstResComp.Add(new ResCompositionT("524", "110104101", "Default", "104105101", "GR-120K2", 0.0143));

                xLstResComp.Add(new ResCompositionT("527", "110104101", "Default", "103101102", "Direct", 0.00125));
                xLstResComp.Add(new ResCompositionT("528", "110104101", "Default", "101102105", "Default", 0.1));

                // Single child: PVC pipe for the culvert weep-hole item.
                xLstResComp.Add(new ResCompositionT("529", "110112110", "Default", "101119123", "Direct", 1));

                // 110113132 adds composite 101120119 at 0.08 to the five-row concrete shape with
                // 101105505, giving six children. 110116132 does the same below.
                xLstResComp.Add(new ResCompositionT("530", "110113132", "Default", "105101101", "Default", 0.4614));

                xLstResComp.Add(new ResCompositionT("532", "110113132", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("533", "110113132", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("534", "110113132", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("535", "110113132", "Default", "101105505", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("536", "110113132", "Default", "101120119", "Default", 0.08));

                // Tar-paper service at 1 for the VUP bearing item.
                xLstResComp.Add(new ResCompositionT("537", "110113124", "Default", "106161112", "Direct", 1));

                // 110113110 uses the concrete shape with 101105606.
                xLstResComp.Add(new ResCompositionT("538", "110113110", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("539", "110113110", "Default", "101105606", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("540", "110113110", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("541", "110113110", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("542", "110113110", "Default", "106161103", "Direct", 1));



                // 110116132 mirrors 110113132: five concrete-shape children with 101105505 plus
                // 101120119 at 0.08.
                xLstResComp.Add(new ResCompositionT("543", "110116132", "Default", "105101101", "Default", 0.4614));

                xLstResComp.Add(new ResCompositionT("544", "110116132", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("545", "110116132", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("546", "110116132", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("547", "110116132", "Default", "101105505", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("548", "110116132", "Default", "101120119", "Default", 0.08));

                // 110113103 uses the concrete shape with 101105202.
                xLstResComp.Add(new ResCompositionT("552", "110113103", "Default", "105101101", "Default", 0.4614));

                xLstResComp.Add(new ResCompositionT("553", "110113103", "Default", "101105202", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("554", "110113103", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("555", "110113103", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("556", "110113103", "Default", "106161103", "Direct", 1));

                // Granular item 101102121 takes rent 107102109 at 0.0111 as its only child.
                xLstResComp.Add(new ResCompositionT("564", "101102121", "Default", "107102109", "Direct", 0.0111));

                // 110112102 uses the concrete shape with 101105202, with transport last.
                xLstResComp.Add(new ResCompositionT("565", "110112102", "Default", "101105202", "CBP-SP70", 1));
                xLstResComp.Add(new ResCompositionT("566", "110112102", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("567", "110112102", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("568", "110112102", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("569", "110112102", "Default", "105101101", "Default", 0.4614));

                // 110117101 follows the six-row excavation pattern exactly.
                xLstResComp.Add(new ResCompositionT("571", "110117101", "Default", "103101102", "Direct", 0.002));
                xLstResComp.Add(new ResCompositionT("572", "110117101", "Default", "103101101", "Direct", 0.004));
                xLstResComp.Add(new ResCompositionT("573", "110117101", "Default", "104104101", "VR-DD 3364", 0.008));
                xLstResComp.Add(new ResCompositionT("574", "110117101", "Default", "101119137", "Direct", 20));
                xLstResComp.Add(new ResCompositionT("575", "110117101", "Default", "104103101", "WT-2516", 0.004));
                xLstResComp.Add(new ResCompositionT("576", "110117101", "Default", "104101506", "EX 200- 40", 0.0167));




                // 110117102 takes transport and 101105202 here, and its three services at
                // sequences 597 to 599.
                xLstResComp.Add(new ResCompositionT("577", "110117102", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("578", "110117102", "Default", "101105202", "CBP-SP70", 1));



                // These three rows complete 110117108, adding 106161102, 106161103 and 101105606.
                xLstResComp.Add(new ResCompositionT("579", "110117108", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("580", "110117108", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("581", "110117108", "Default", "101105606", "CBP-SP70", 1));


                // 110117109 uses the concrete shape with 101105606.
                xLstResComp.Add(new ResCompositionT("582", "110117109", "Default", "105101101", "Default", 0.4614));
                xLstResComp.Add(new ResCompositionT("583", "110117109", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("584", "110117109", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("585", "110117109", "Default", "106161103", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("586", "110117109", "Default", "101105606", "CBP-SP70", 1));


                // Binding wire at 11 is the only child of reinforcement composite 101120119.
                xLstResComp.Add(new ResCompositionT("587", "101120119", "Default", "101119135", "Direct", 11));


                // These six rows are ResQty 5 to 10 of 110103102.
                xLstResComp.Add(new ResCompositionT("591", "110103102", "Default", "104105101", "GR-120K2", 0.0143));
                xLstResComp.Add(new ResCompositionT("592", "110103102", "Default", "103101102", "Direct", 0.001));

                xLstResComp.Add(new ResCompositionT("593", "110103102", "Default", "103101101", "Direct", 0.008));
                xLstResComp.Add(new ResCompositionT("594", "110103102", "Default", "104104101", "VR-DD 3364", 0.0125));
                xLstResComp.Add(new ResCompositionT("595", "110103102", "Default", "101119137", "Direct", 60));
                xLstResComp.Add(new ResCompositionT("596", "110103102", "Default", "104103101", "WT-2516", 0.0071));

                // These services complete 110117102 as ResQty 2 to 4.
                xLstResComp.Add(new ResCompositionT("597", "110117102", "Default", "106161101", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("598", "110117102", "Default", "106161102", "Direct", 1));
                xLstResComp.Add(new ResCompositionT("599", "110117102", "Default", "106161103", "Direct", 1));


                // Composite 101120127 takes boulder apron 101102115 at 2.8889. It is the child
                // used at 1.25 by the pitching and apron items.
                xLstResComp.Add(new ResCompositionT("600", "101120127", "Default", "101102115", "Direct", 2.8889));

                // These rows finish 110104102 with paver variant SP-4360IR at 0.0143 and two
                // labour rows.
                xLstResComp.Add(new ResCompositionT("601", "110104102", "Default", "104107101", "SP-4360IR", 0.0143));
                xLstResComp.Add(new ResCompositionT("602", "110104102", "Default", "103101102", "Direct", 0.00125));
                xLstResComp.Add(new ResCompositionT("603", "110104102", "Default", "103101101", "Direct", 0.0025));

                // This last row becomes ResQty 7 of 101104106.
                xLstResComp.Add(new ResCompositionT("604", "101104106", "Default", "101102102", "Default", 0.3));

                #endregion
                // Built only from xLstResComp. The ResCompositionT rows are local and are not kept
                // after this method returns.
                List<CQBClasses.ResComposition> xLstRC = new List<CQBClasses.ResComposition>();
                // Distinct gives each parent ID once. Its rows may sit anywhere in the list and
                // under any #region, and they still form one composition. i becomes that
                // composition's index. It starts from 0 on every call and takes no account of
                // entries already in DaldaDex.ResCompositions.
                List<string> xLstPRes = xLstResComp.Select(p => p.xPResID).Distinct().ToList();
                // Each pass scans the whole row list with FindAll, so the work grows with the
                // number of distinct parents times the number of rows.
                for (int i = 0; i < xLstPRes.Count; i++)
                {
                    // FindAll keeps list order, so a parent's rows come out in the order they were
                    // added, whatever their sequence numbers.
                    List<ResCompositionT> xTemp = xLstResComp.FindAll(p => p.xPResID == xLstPRes[i]).ToList();
                    // i is the parent's position in first-appearance order. For the rows above,
                    // 110105104 gets 0, 110103102 gets 1 and 104103101 gets 3.
                    CQBClasses.ResComposition xNew = new CQBClasses.ResComposition(i, xLstPRes[i]);
                    // j restarts at 0 for each composition and counts that parent's rows. xSeqNo
                    // is not passed on.
                    for (int j = 0; j < xTemp.Count; j++)
                    {
                        // This relies on the ResComposition constructor leaving xLstResQty ready
                        // for Add. Otherwise the exception reaches the empty catch and no
                        // composition is appended.
                        xNew.xLstResQty.Add(new CQBClasses.ResQty(j, xTemp[j].xCResID, xTemp[j].xQty));
                    }
                    // Compositions are added in first-appearance order, so xLstRC's order matches
                    // the i values.
                    xLstRC.Add(xNew);
                }
                // Compositions are appended only after every row has been built and grouped. An
                // exception anywhere earlier in the method therefore leaves
                // DaldaDex.ResCompositions exactly as it was.
                DaldaDex.ResCompositions.AddRange(xLstRC);
            }
            catch
            {

            }
        }


        /// <summary>
        /// Temporary row holder used while building compositions: one parent ID, one child ID, a
        /// coefficient and a parsed sequence number.
        /// </summary>
        public class ResCompositionT
        {
            /// <summary>
            /// Parsed from the first constructor argument. ReadResComp never reads it.
            /// </summary>
            public int xSeqNo;
            /// <summary>
            /// Parent resource ID, the only key ReadResComp groups on.
            /// </summary>
            public string xPResID;
            /// <summary>
            /// Child resource ID, copied into each ResQty.
            /// </summary>
            public string xCResID;
            /// <summary>
            /// Coefficient copied unchanged into ResQty. A value of 0 is kept as an entry.
            /// </summary>
            public double xQty;
            /// <summary>
            /// Leaves xSeqNo and xQty at 0 and both IDs null. If such an instance were added to the
            /// row list, it would group under a null parent ID.
            /// </summary>
            public ResCompositionT()
            {

            }
            /// <summary>
            /// Only the first, second, fourth and sixth arguments are stored. PComposition and
            /// CComposition are accepted but not kept, so labels such as WT-2516 or CBP-SP70 do not
            /// reach the composition.
            /// </summary>
            public ResCompositionT(string xxSeqNo, string xxPresID, string PComposition, string xxCResID, string CComposition, double Coeff)
            {
                xPResID = xxPresID;
                xCResID = xxCResID;
                // Convert.ToInt32 returns 0 for null, throws FormatException for text that is not
                // an integer and OverflowException for values outside Int32. Every sequence string
                // above is plain digits.
                xSeqNo = Convert.ToInt32(xxSeqNo);
                // The coefficient is stored as the double given, with no rounding.
                xQty = Coeff;
            }
        }

        /// <summary>
        /// Appends the unit table to DaldaDex.Units. Group rows have three-character IDs (100, 101,
        /// 102, 103, 111, 121, 122, 131), and the six-digit IDs after each group start with its ID.
        /// The resource readers' fifth values match IDs here, such as 111105 (Hrs) and 121102 (MT).
        /// The fourth value mostly rises by one in list order, but 102104 and 102105 both carry 21,
        /// and 103107 carries 59.
        /// </summary>
        public static void ReadUnits()
        {
            // Any exception ends silently in the empty catch. The list is fully built before
            // AddRange is called, so a constructor failure means no units are added by this
            // method.
            try
            {
                // The second argument, true, goes straight to DaldaDex.Units.AddRange, and this
                // method does nothing else with it. No check is made for units already present, so
                // each call hands over the whole table again.
                DaldaDex.Units.AddRange(new List<CQBClasses.Unit>(){
            new CQBClasses.Unit("100","Misc","Misc",1),
            new CQBClasses.Unit("100101","TO","TO",2),
            new CQBClasses.Unit("100102","m2l","m2l",3),
            new CQBClasses.Unit("100103","m3l","m3l",4),
            new CQBClasses.Unit("100104","M2K","M2K",5),
            new CQBClasses.Unit("100105","MLF","MLF",6),
            new CQBClasses.Unit("100106","CCM","CCM",7),
            new CQBClasses.Unit("100107","LOC","Location",8),
             new CQBClasses.Unit("100108","KVA","KVA",9),
              new CQBClasses.Unit("100109","KW","Kilo Watt",10),

            new CQBClasses.Unit("101","Length","Length",11),
            new CQBClasses.Unit("101101","M","M",12),
            new CQBClasses.Unit("101102","RMT","Running Meter",13),
            new CQBClasses.Unit("101103","KM","KiloMeter",14),
            new CQBClasses.Unit("101104","CM HT","CM HT",15),
            new CQBClasses.Unit("101105","FT","feet",16),
            new CQBClasses.Unit("101106","RKM","Running Kilimeter",17),

            new CQBClasses.Unit("102","Area","Area",18),
            new CQBClasses.Unit("102101","SQM","Square Meter",19),
            new CQBClasses.Unit("102103","HECT","Hector",20),
            new CQBClasses.Unit("102104","SQFT","Square Feet",21),
            new CQBClasses.Unit("102105","M2","M2",21),

            new CQBClasses.Unit("103","Volume","Volume",22),
            new CQBClasses.Unit("103101","L","Litre",23),
            new CQBClasses.Unit("103102","KL","Kilo Litre",24),
            new CQBClasses.Unit("103104","CUM","Cubic Meter",25),
            new CQBClasses.Unit("103105","CUC","Cubic CM",26),
            new CQBClasses.Unit("103106","CUM.M","Cum Per",27),
            new CQBClasses.Unit("103107","M3","M3",59),

            new CQBClasses.Unit("111","Time","Time",28),
            new CQBClasses.Unit("111101","Day","Day",29),
            new CQBClasses.Unit("111102","Week","Week",30),
            new CQBClasses.Unit("111103","Month","Month",31),
            new CQBClasses.Unit("111104","Year","Year",32),
            new CQBClasses.Unit("111105","Hrs","Hours",33),
            new CQBClasses.Unit("111106","MON","MONTH",34),

            new CQBClasses.Unit("121","Weight","Weight",35),
            new CQBClasses.Unit("121101","Kg","Kilo Gram",36),
            new CQBClasses.Unit("121102","MT","Metric Tonne",37),
            new CQBClasses.Unit("121103","Quintal","Quintal",38),
            new CQBClasses.Unit("121104","50Kg","50Kg",39),

            new CQBClasses.Unit("122","MassHaul","MassHaul",40),
            new CQBClasses.Unit("122101","MT.KM","MTone KM",41),
            new CQBClasses.Unit("122102","M3-KM","M3-KM",42),
            new CQBClasses.Unit("122103","TKM","MT KM (MassHaul)",43),
            new CQBClasses.Unit("122104","CKM","CUM KM (MassHaul)",44),

            new CQBClasses.Unit("131","Count","Count",45),
            new CQBClasses.Unit("131101","Nos","Numbers",46),
            new CQBClasses.Unit("131102","Each","Each",47),
            new CQBClasses.Unit("131103","1000 Nos","1000 Numbers",48),
            new CQBClasses.Unit("131104","LS","LumpSum",49),
            new CQBClasses.Unit("131105","JOB","JOB",50),
            new CQBClasses.Unit("131106","Qty","Qty",51),
            new CQBClasses.Unit("131107","Set","Set",52),
            new CQBClasses.Unit("131108","EA","Each",53),
            new CQBClasses.Unit("131109","CONNECTION","CONNECTION",54),
            new CQBClasses.Unit("131110","POLE","POLE",55),
            new CQBClasses.Unit("131111","PER BOLT","Per Bolt",56),
            new CQBClasses.Unit("131112","BAG","BAG",57),
            new CQBClasses.Unit("131113","RS","Rupees",58),

            },true);
            }
            catch
            {

            }
        }

    }
}
