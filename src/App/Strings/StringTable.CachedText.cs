/*
 * Returns lazily produced text entries: each public accessor reads one slot of the shared Cache
 * and calls DecodeAndCache only when that slot holds null. Every call here passes its slot number
 * as DecodeAndCache's first argument, and that number also matches the Cache index and the
 * method-name suffix, for 402 slots from 832 to 1233. The second and third arguments chain with no
 * gap: each call's second argument equals the previous call's second plus third. This makes them
 * read as the start and length of adjacent ranges, running from 11818 up to 20387. None of the
 * accessors depends on another being called first, so callers may use them in any order. Whether a
 * slot stays filled after the first call depends on DecodeAndCache.
 */
using App.Strings;
using System.Resources;

namespace App.Strings
{
    internal partial class StringTable
    {
        /// <summary>
        /// First range in this part: start 11818, length 20, so it ends at 11838, which is exactly
        /// where CachedText833 begins. Moving 11818 would leave a gap or overlap before it.
        /// </summary>
        public static string CachedText832()
        {
            return Cache[832] ?? DecodeAndCache(832, 11818, 20);
        }
        public static string CachedText833()
        {
            return Cache[833] ?? DecodeAndCache(833, 11838, 8);
        }
        public static string CachedText834()
        {
            return Cache[834] ?? DecodeAndCache(834, 11846, 20);
        }
        public static string CachedText835()
        {
            return Cache[835] ?? DecodeAndCache(835, 11866, 3);
        }
        /// <summary>
        /// The range starts at 11869 and is 25 long, so it stops at 11894. CachedText837 must keep
        /// 11894 as its start for the chain to stay unbroken.
        /// </summary>
        public static string CachedText836()
        {
            return Cache[836] ?? DecodeAndCache(836, 11869, 25);
        }
        public static string CachedText837()
        {
            return Cache[837] ?? DecodeAndCache(837, 11894, 15);
        }
        public static string CachedText838()
        {
            return Cache[838] ?? DecodeAndCache(838, 11909, 2);
        }
        public static string CachedText839()
        {
            return Cache[839] ?? DecodeAndCache(839, 11911, 14);
        }
        /// <summary>
        /// The null-coalescing operator evaluates DecodeAndCache only when Cache[840] is null. The
        /// call reads start 11925 and length 12, ending at 11937 where slot 841 begins.
        /// </summary>
        public static string CachedText840()
        {
            return Cache[840] ?? DecodeAndCache(840, 11925, 12);
        }
        public static string CachedText841()
        {
            return Cache[841] ?? DecodeAndCache(841, 11937, 13);
        }
        public static string CachedText842()
        {
            return Cache[842] ?? DecodeAndCache(842, 11950, 13);
        }
        public static string CachedText843()
        {
            return Cache[843] ?? DecodeAndCache(843, 11963, 11);
        }
        /// <summary>
        /// Start 11974 plus length 10 gives 11984, the start of CachedText845's range. Editing
        /// either number here without shifting 845 would desynchronise the chain.
        /// </summary>
        public static string CachedText844()
        {
            return Cache[844] ?? DecodeAndCache(844, 11974, 10);
        }
        public static string CachedText845()
        {
            return Cache[845] ?? DecodeAndCache(845, 11984, 24);
        }
        public static string CachedText846()
        {
            return Cache[846] ?? DecodeAndCache(846, 12008, 14);
        }
        public static string CachedText847()
        {
            return Cache[847] ?? DecodeAndCache(847, 12022, 14);
        }
        /// <summary>
        /// Slot 848 covers 12036 through 12045 inclusive (10 units), so the next call, for 849,
        /// starts at 12046.
        /// </summary>
        public static string CachedText848()
        {
            return Cache[848] ?? DecodeAndCache(848, 12036, 10);
        }
        public static string CachedText849()
        {
            return Cache[849] ?? DecodeAndCache(849, 12046, 6);
        }
        public static string CachedText850()
        {
            return Cache[850] ?? DecodeAndCache(850, 12052, 7);
        }
        public static string CachedText851()
        {
            return Cache[851] ?? DecodeAndCache(851, 12059, 6);
        }
        /// <summary>
        /// Length 7 from 12065 ends at 12072, which CachedText853 takes as its start. The slot
        /// index 852 must match in both the Cache read and the first argument.
        /// </summary>
        public static string CachedText852()
        {
            return Cache[852] ?? DecodeAndCache(852, 12065, 7);
        }
        public static string CachedText853()
        {
            return Cache[853] ?? DecodeAndCache(853, 12072, 10);
        }
        public static string CachedText854()
        {
            return Cache[854] ?? DecodeAndCache(854, 12082, 11);
        }
        public static string CachedText855()
        {
            return Cache[855] ?? DecodeAndCache(855, 12093, 11);
        }
        /// <summary>
        /// Start 12104 with length 18 reaches 12122, the value CachedText857 passes as its start.
        /// </summary>
        public static string CachedText856()
        {
            return Cache[856] ?? DecodeAndCache(856, 12104, 18);
        }
        public static string CachedText857()
        {
            return Cache[857] ?? DecodeAndCache(857, 12122, 21);
        }
        public static string CachedText858()
        {
            return Cache[858] ?? DecodeAndCache(858, 12143, 4);
        }
        public static string CachedText859()
        {
            return Cache[859] ?? DecodeAndCache(859, 12147, 7);
        }
        /// <summary>
        /// 12154 + 8 = 12162, the start used by slot 861. Slot 861 is only 3 long, so the chain
        /// reaches 12165 two slots later.
        /// </summary>
        public static string CachedText860()
        {
            return Cache[860] ?? DecodeAndCache(860, 12154, 8);
        }
        public static string CachedText861()
        {
            return Cache[861] ?? DecodeAndCache(861, 12162, 3);
        }
        public static string CachedText862()
        {
            return Cache[862] ?? DecodeAndCache(862, 12165, 17);
        }
        public static string CachedText863()
        {
            return Cache[863] ?? DecodeAndCache(863, 12182, 18);
        }
        /// <summary>
        /// A length of 2 at 12200 ends at 12202, the start for slot 865. Short lengths like this
        /// one still have to be counted to keep later starts correct.
        /// </summary>
        public static string CachedText864()
        {
            return Cache[864] ?? DecodeAndCache(864, 12200, 2);
        }
        public static string CachedText865()
        {
            return Cache[865] ?? DecodeAndCache(865, 12202, 9);
        }
        public static string CachedText866()
        {
            return Cache[866] ?? DecodeAndCache(866, 12211, 24);
        }
        public static string CachedText867()
        {
            return Cache[867] ?? DecodeAndCache(867, 12235, 28);
        }
        /// <summary>
        /// Slot 868 spans 16 units from 12263 to 12279. Slots 869 and 870 follow with length 17
        /// each, reaching 12313.
        /// </summary>
        public static string CachedText868()
        {
            return Cache[868] ?? DecodeAndCache(868, 12263, 16);
        }
        public static string CachedText869()
        {
            return Cache[869] ?? DecodeAndCache(869, 12279, 17);
        }
        public static string CachedText870()
        {
            return Cache[870] ?? DecodeAndCache(870, 12296, 17);
        }
        public static string CachedText871()
        {
            return Cache[871] ?? DecodeAndCache(871, 12313, 7);
        }
        /// <summary>
        /// 12320 + 6 = 12326, the start of slot 873, whose 25-long range runs to 12351.
        /// </summary>
        public static string CachedText872()
        {
            return Cache[872] ?? DecodeAndCache(872, 12320, 6);
        }
        public static string CachedText873()
        {
            return Cache[873] ?? DecodeAndCache(873, 12326, 25);
        }
        public static string CachedText874()
        {
            return Cache[874] ?? DecodeAndCache(874, 12351, 12);
        }
        public static string CachedText875()
        {
            return Cache[875] ?? DecodeAndCache(875, 12363, 7);
        }
        /// <summary>
        /// Slots 875 through 878 all have length 7. Their starts step by 7 each: 12363, 12370,
        /// 12377, 12384. Slot 876's range ends at 12377.
        /// </summary>
        public static string CachedText876()
        {
            return Cache[876] ?? DecodeAndCache(876, 12370, 7);
        }
        public static string CachedText877()
        {
            return Cache[877] ?? DecodeAndCache(877, 12377, 7);
        }
        public static string CachedText878()
        {
            return Cache[878] ?? DecodeAndCache(878, 12384, 7);
        }
        public static string CachedText879()
        {
            return Cache[879] ?? DecodeAndCache(879, 12391, 21);
        }
        /// <summary>
        /// Length 21 at 12412 ends at 12433. Slot 879 before it and slots 882 and 883 after it also
        /// use 21, so equal lengths are not unique to one slot.
        /// </summary>
        public static string CachedText880()
        {
            return Cache[880] ?? DecodeAndCache(880, 12412, 21);
        }
        public static string CachedText881()
        {
            return Cache[881] ?? DecodeAndCache(881, 12433, 17);
        }
        public static string CachedText882()
        {
            return Cache[882] ?? DecodeAndCache(882, 12450, 21);
        }
        public static string CachedText883()
        {
            return Cache[883] ?? DecodeAndCache(883, 12471, 21);
        }
        /// <summary>
        /// Start 12492 and length 16 give an end of 12508, where slot 885's 24-long range begins.
        /// </summary>
        public static string CachedText884()
        {
            return Cache[884] ?? DecodeAndCache(884, 12492, 16);
        }
        public static string CachedText885()
        {
            return Cache[885] ?? DecodeAndCache(885, 12508, 24);
        }
        public static string CachedText886()
        {
            return Cache[886] ?? DecodeAndCache(886, 12532, 23);
        }
        public static string CachedText887()
        {
            return Cache[887] ?? DecodeAndCache(887, 12555, 9);
        }
        /// <summary>
        /// 12564 + 14 = 12578. That value is the second argument in CachedText889, which then
        /// covers 11 units to 12589.
        /// </summary>
        public static string CachedText888()
        {
            return Cache[888] ?? DecodeAndCache(888, 12564, 14);
        }
        public static string CachedText889()
        {
            return Cache[889] ?? DecodeAndCache(889, 12578, 11);
        }
        public static string CachedText890()
        {
            return Cache[890] ?? DecodeAndCache(890, 12589, 7);
        }
        public static string CachedText891()
        {
            return Cache[891] ?? DecodeAndCache(891, 12596, 27);
        }
        /// <summary>
        /// Slots 891 and 892 both have length 27. 892 starts at 12623, which is 12596 + 27, and
        /// ends at 12650.
        /// </summary>
        public static string CachedText892()
        {
            return Cache[892] ?? DecodeAndCache(892, 12623, 27);
        }
        public static string CachedText893()
        {
            return Cache[893] ?? DecodeAndCache(893, 12650, 23);
        }
        public static string CachedText894()
        {
            return Cache[894] ?? DecodeAndCache(894, 12673, 25);
        }
        public static string CachedText895()
        {
            return Cache[895] ?? DecodeAndCache(895, 12698, 18);
        }
        /// <summary>
        /// Length 22 from 12716 reaches 12738, the start for slot 897.
        /// </summary>
        public static string CachedText896()
        {
            return Cache[896] ?? DecodeAndCache(896, 12716, 22);
        }
        public static string CachedText897()
        {
            return Cache[897] ?? DecodeAndCache(897, 12738, 25);
        }
        public static string CachedText898()
        {
            return Cache[898] ?? DecodeAndCache(898, 12763, 13);
        }
        public static string CachedText899()
        {
            return Cache[899] ?? DecodeAndCache(899, 12776, 21);
        }
        /// <summary>
        /// 12797 + 19 = 12816, the start used by slot 901. The ordering of starts follows slot
        /// order throughout this part.
        /// </summary>
        public static string CachedText900()
        {
            return Cache[900] ?? DecodeAndCache(900, 12797, 19);
        }
        public static string CachedText901()
        {
            return Cache[901] ?? DecodeAndCache(901, 12816, 6);
        }
        public static string CachedText902()
        {
            return Cache[902] ?? DecodeAndCache(902, 12822, 7);
        }
        /// <summary>
        /// One of the longer ranges in this stretch: 42 units from 12829 to 12871. The four
        /// accessors after it use lengths 4, 5, 7 and 12 and resume from 12871.
        /// </summary>
        public static string CachedText903()
        {
            return Cache[903] ?? DecodeAndCache(903, 12829, 42);
        }
        public static string CachedText904()
        {
            return Cache[904] ?? DecodeAndCache(904, 12871, 4);
        }
        public static string CachedText905()
        {
            return Cache[905] ?? DecodeAndCache(905, 12875, 5);
        }
        public static string CachedText906()
        {
            return Cache[906] ?? DecodeAndCache(906, 12880, 7);
        }
        public static string CachedText907()
        {
            return Cache[907] ?? DecodeAndCache(907, 12887, 12);
        }
        /// <summary>
        /// Length 57 at 12899 ends at 12956, which is the largest length among slots 832 to 993.
        /// Slot 909 starts at 12956.
        /// </summary>
        public static string CachedText908()
        {
            return Cache[908] ?? DecodeAndCache(908, 12899, 57);
        }
        public static string CachedText909()
        {
            return Cache[909] ?? DecodeAndCache(909, 12956, 8);
        }
        public static string CachedText910()
        {
            return Cache[910] ?? DecodeAndCache(910, 12964, 11);
        }
        public static string CachedText911()
        {
            return Cache[911] ?? DecodeAndCache(911, 12975, 12);
        }
        /// <summary>
        /// Start 12987, length 9, end 12996. Slot 913 continues from 12996 with length 11.
        /// </summary>
        public static string CachedText912()
        {
            return Cache[912] ?? DecodeAndCache(912, 12987, 9);
        }
        public static string CachedText913()
        {
            return Cache[913] ?? DecodeAndCache(913, 12996, 11);
        }
        public static string CachedText914()
        {
            return Cache[914] ?? DecodeAndCache(914, 13007, 23);
        }
        public static string CachedText915()
        {
            return Cache[915] ?? DecodeAndCache(915, 13030, 28);
        }
        /// <summary>
        /// Slots 916 and 917 both have length 3, at 13058 and 13061, so the chain reaches 13064
        /// before the single-unit slots begin.
        /// </summary>
        public static string CachedText916()
        {
            return Cache[916] ?? DecodeAndCache(916, 13058, 3);
        }
        public static string CachedText917()
        {
            return Cache[917] ?? DecodeAndCache(917, 13061, 3);
        }
        /// <summary>
        /// Slots 918, 919 and 920 each pass length 1, the smallest length used anywhere here. Their
        /// starts are 13064, 13065 and 13066, and the chain reaches 13067 after them.
        /// </summary>
        public static string CachedText918()
        {
            return Cache[918] ?? DecodeAndCache(918, 13064, 1);
        }
        public static string CachedText919()
        {
            return Cache[919] ?? DecodeAndCache(919, 13065, 1);
        }
        public static string CachedText920()
        {
            return Cache[920] ?? DecodeAndCache(920, 13066, 1);
        }
        public static string CachedText921()
        {
            return Cache[921] ?? DecodeAndCache(921, 13067, 3);
        }
        public static string CachedText922()
        {
            return Cache[922] ?? DecodeAndCache(922, 13070, 4);
        }
        public static string CachedText923()
        {
            return Cache[923] ?? DecodeAndCache(923, 13074, 18);
        }
        /// <summary>
        /// 13092 + 7 = 13099, where slot 925 starts its 25-long range.
        /// </summary>
        public static string CachedText924()
        {
            return Cache[924] ?? DecodeAndCache(924, 13092, 7);
        }
        public static string CachedText925()
        {
            return Cache[925] ?? DecodeAndCache(925, 13099, 25);
        }
        /// <summary>
        /// Length 44 at 13124 ends at 13168. This makes it the second-longest range between slot
        /// 900 and slot 940, after slot 908's 57.
        /// </summary>
        public static string CachedText926()
        {
            return Cache[926] ?? DecodeAndCache(926, 13124, 44);
        }
        public static string CachedText927()
        {
            return Cache[927] ?? DecodeAndCache(927, 13168, 17);
        }
        public static string CachedText928()
        {
            return Cache[928] ?? DecodeAndCache(928, 13185, 12);
        }
        public static string CachedText929()
        {
            return Cache[929] ?? DecodeAndCache(929, 13197, 18);
        }
        /// <summary>
        /// 13215 plus 27 reaches 13242, the start for slot 931.
        /// </summary>
        public static string CachedText930()
        {
            return Cache[930] ?? DecodeAndCache(930, 13215, 27);
        }
        public static string CachedText931()
        {
            return Cache[931] ?? DecodeAndCache(931, 13242, 14);
        }
        public static string CachedText932()
        {
            return Cache[932] ?? DecodeAndCache(932, 13256, 9);
        }
        public static string CachedText933()
        {
            return Cache[933] ?? DecodeAndCache(933, 13265, 33);
        }
        /// <summary>
        /// Start 13298, length 13, end 13311, which CachedText935 takes as its start.
        /// </summary>
        public static string CachedText934()
        {
            return Cache[934] ?? DecodeAndCache(934, 13298, 13);
        }
        public static string CachedText935()
        {
            return Cache[935] ?? DecodeAndCache(935, 13311, 9);
        }
        public static string CachedText936()
        {
            return Cache[936] ?? DecodeAndCache(936, 13320, 11);
        }
        public static string CachedText937()
        {
            return Cache[937] ?? DecodeAndCache(937, 13331, 13);
        }
        /// <summary>
        /// Slot 938 spans 23 units to 13367. Slot 939 then covers 35 units, up to 13402.
        /// </summary>
        public static string CachedText938()
        {
            return Cache[938] ?? DecodeAndCache(938, 13344, 23);
        }
        public static string CachedText939()
        {
            return Cache[939] ?? DecodeAndCache(939, 13367, 35);
        }
        /// <summary>
        /// A single-unit range at 13402 ends at 13403. Slot 941 then starts there with length 31.
        /// </summary>
        public static string CachedText940()
        {
            return Cache[940] ?? DecodeAndCache(940, 13402, 1);
        }
        public static string CachedText941()
        {
            return Cache[941] ?? DecodeAndCache(941, 13403, 31);
        }
        public static string CachedText942()
        {
            return Cache[942] ?? DecodeAndCache(942, 13434, 18);
        }
        /// <summary>
        /// Length 40 from 13452 ends at 13492. Slots 944 and 945 follow with the short lengths 4
        /// and 3.
        /// </summary>
        public static string CachedText943()
        {
            return Cache[943] ?? DecodeAndCache(943, 13452, 40);
        }
        public static string CachedText944()
        {
            return Cache[944] ?? DecodeAndCache(944, 13492, 4);
        }
        public static string CachedText945()
        {
            return Cache[945] ?? DecodeAndCache(945, 13496, 3);
        }
        /// <summary>
        /// 13499 + 26 = 13525, the start for slot 947's 25-long range.
        /// </summary>
        public static string CachedText946()
        {
            return Cache[946] ?? DecodeAndCache(946, 13499, 26);
        }
        public static string CachedText947()
        {
            return Cache[947] ?? DecodeAndCache(947, 13525, 25);
        }
        public static string CachedText948()
        {
            return Cache[948] ?? DecodeAndCache(948, 13550, 6);
        }
        public static string CachedText949()
        {
            return Cache[949] ?? DecodeAndCache(949, 13556, 6);
        }
        /// <summary>
        /// Start 13562, length 5, end 13567. Slot 951 takes 9 units from there.
        /// </summary>
        public static string CachedText950()
        {
            return Cache[950] ?? DecodeAndCache(950, 13562, 5);
        }
        public static string CachedText951()
        {
            return Cache[951] ?? DecodeAndCache(951, 13567, 9);
        }
        public static string CachedText952()
        {
            return Cache[952] ?? DecodeAndCache(952, 13576, 5);
        }
        public static string CachedText953()
        {
            return Cache[953] ?? DecodeAndCache(953, 13581, 16);
        }
        /// <summary>
        /// Slots 954 and 955 are adjacent long ranges of 33 and 34. They run from 13597 through
        /// 13630 to 13664.
        /// </summary>
        public static string CachedText954()
        {
            return Cache[954] ?? DecodeAndCache(954, 13597, 33);
        }
        public static string CachedText955()
        {
            return Cache[955] ?? DecodeAndCache(955, 13630, 34);
        }
        public static string CachedText956()
        {
            return Cache[956] ?? DecodeAndCache(956, 13664, 5);
        }
        public static string CachedText957()
        {
            return Cache[957] ?? DecodeAndCache(957, 13669, 3);
        }
        /// <summary>
        /// Length 24 at 13672 ends at 13696, the start of slot 959.
        /// </summary>
        public static string CachedText958()
        {
            return Cache[958] ?? DecodeAndCache(958, 13672, 24);
        }
        public static string CachedText959()
        {
            return Cache[959] ?? DecodeAndCache(959, 13696, 23);
        }
        public static string CachedText960()
        {
            return Cache[960] ?? DecodeAndCache(960, 13719, 18);
        }
        public static string CachedText961()
        {
            return Cache[961] ?? DecodeAndCache(961, 13737, 21);
        }
        /// <summary>
        /// 13758 + 24 = 13782, where slot 963's 8-long range starts.
        /// </summary>
        public static string CachedText962()
        {
            return Cache[962] ?? DecodeAndCache(962, 13758, 24);
        }
        public static string CachedText963()
        {
            return Cache[963] ?? DecodeAndCache(963, 13782, 8);
        }
        public static string CachedText964()
        {
            return Cache[964] ?? DecodeAndCache(964, 13790, 3);
        }
        public static string CachedText965()
        {
            return Cache[965] ?? DecodeAndCache(965, 13793, 27);
        }
        /// <summary>
        /// Start 13820, length 8, so the range ends at 13828.
        /// </summary>
        public static string CachedText966()
        {
            return Cache[966] ?? DecodeAndCache(966, 13820, 8);
        }
        public static string CachedText967()
        {
            return Cache[967] ?? DecodeAndCache(967, 13828, 25);
        }
        public static string CachedText968()
        {
            return Cache[968] ?? DecodeAndCache(968, 13853, 6);
        }
        public static string CachedText969()
        {
            return Cache[969] ?? DecodeAndCache(969, 13859, 27);
        }
        /// <summary>
        /// 13886 + 11 = 13897. Slots 971 and 972 continue with lengths 5 and 14.
        /// </summary>
        public static string CachedText970()
        {
            return Cache[970] ?? DecodeAndCache(970, 13886, 11);
        }
        public static string CachedText971()
        {
            return Cache[971] ?? DecodeAndCache(971, 13897, 5);
        }
        public static string CachedText972()
        {
            return Cache[972] ?? DecodeAndCache(972, 13902, 14);
        }
        public static string CachedText973()
        {
            return Cache[973] ?? DecodeAndCache(973, 13916, 4);
        }
        /// <summary>
        /// Length 19 from 13920 ends at 13939, the start of slot 975.
        /// </summary>
        public static string CachedText974()
        {
            return Cache[974] ?? DecodeAndCache(974, 13920, 19);
        }
        public static string CachedText975()
        {
            return Cache[975] ?? DecodeAndCache(975, 13939, 13);
        }
        public static string CachedText976()
        {
            return Cache[976] ?? DecodeAndCache(976, 13952, 10);
        }
        public static string CachedText977()
        {
            return Cache[977] ?? DecodeAndCache(977, 13962, 25);
        }
        /// <summary>
        /// 13987 + 18 = 14005, where slot 979's range of 10 begins.
        /// </summary>
        public static string CachedText978()
        {
            return Cache[978] ?? DecodeAndCache(978, 13987, 18);
        }
        public static string CachedText979()
        {
            return Cache[979] ?? DecodeAndCache(979, 14005, 10);
        }
        public static string CachedText980()
        {
            return Cache[980] ?? DecodeAndCache(980, 14015, 7);
        }
        public static string CachedText981()
        {
            return Cache[981] ?? DecodeAndCache(981, 14022, 6);
        }
        /// <summary>
        /// Start 14028, length 13, end 14041, which slot 983 uses as its second argument.
        /// </summary>
        public static string CachedText982()
        {
            return Cache[982] ?? DecodeAndCache(982, 14028, 13);
        }
        public static string CachedText983()
        {
            return Cache[983] ?? DecodeAndCache(983, 14041, 7);
        }
        public static string CachedText984()
        {
            return Cache[984] ?? DecodeAndCache(984, 14048, 11);
        }
        public static string CachedText985()
        {
            return Cache[985] ?? DecodeAndCache(985, 14059, 11);
        }
        /// <summary>
        /// 14070 + 8 = 14078, the start of slot 987's 14-long range.
        /// </summary>
        public static string CachedText986()
        {
            return Cache[986] ?? DecodeAndCache(986, 14070, 8);
        }
        public static string CachedText987()
        {
            return Cache[987] ?? DecodeAndCache(987, 14078, 14);
        }
        public static string CachedText988()
        {
            return Cache[988] ?? DecodeAndCache(988, 14092, 17);
        }
        public static string CachedText989()
        {
            return Cache[989] ?? DecodeAndCache(989, 14109, 15);
        }
        /// <summary>
        /// Length 12 from 14124 ends at 14136. Slot 992 later takes 36 from 14146.
        /// </summary>
        public static string CachedText990()
        {
            return Cache[990] ?? DecodeAndCache(990, 14124, 12);
        }
        public static string CachedText991()
        {
            return Cache[991] ?? DecodeAndCache(991, 14136, 10);
        }
        public static string CachedText992()
        {
            return Cache[992] ?? DecodeAndCache(992, 14146, 36);
        }
        public static string CachedText993()
        {
            return Cache[993] ?? DecodeAndCache(993, 14182, 11);
        }
        /// <summary>
        /// Length 59 at 14193 ends at 14252. This is the largest length from slot 832 up to slot
        /// 1116.
        /// </summary>
        public static string CachedText994()
        {
            return Cache[994] ?? DecodeAndCache(994, 14193, 59);
        }
        public static string CachedText995()
        {
            return Cache[995] ?? DecodeAndCache(995, 14252, 23);
        }
        public static string CachedText996()
        {
            return Cache[996] ?? DecodeAndCache(996, 14275, 22);
        }
        public static string CachedText997()
        {
            return Cache[997] ?? DecodeAndCache(997, 14297, 7);
        }
        /// <summary>
        /// 14304 + 9 = 14313, where slot 999's range of 8 starts.
        /// </summary>
        public static string CachedText998()
        {
            return Cache[998] ?? DecodeAndCache(998, 14304, 9);
        }
        public static string CachedText999()
        {
            return Cache[999] ?? DecodeAndCache(999, 14313, 8);
        }
        public static string CachedText1000()
        {
            return Cache[1000] ?? DecodeAndCache(1000, 14321, 7);
        }
        public static string CachedText1001()
        {
            return Cache[1001] ?? DecodeAndCache(1001, 14328, 8);
        }
        /// <summary>
        /// Slots 1002 and 1003 both have length 17. 1002 runs from 14336 to 14353, and 1003 runs to
        /// 14370.
        /// </summary>
        public static string CachedText1002()
        {
            return Cache[1002] ?? DecodeAndCache(1002, 14336, 17);
        }
        public static string CachedText1003()
        {
            return Cache[1003] ?? DecodeAndCache(1003, 14353, 17);
        }
        public static string CachedText1004()
        {
            return Cache[1004] ?? DecodeAndCache(1004, 14370, 12);
        }
        public static string CachedText1005()
        {
            return Cache[1005] ?? DecodeAndCache(1005, 14382, 14);
        }
        /// <summary>
        /// Start 14396, length 25, end 14421, the start for slot 1007.
        /// </summary>
        public static string CachedText1006()
        {
            return Cache[1006] ?? DecodeAndCache(1006, 14396, 25);
        }
        public static string CachedText1007()
        {
            return Cache[1007] ?? DecodeAndCache(1007, 14421, 17);
        }
        /// <summary>
        /// Slots 1008 to 1011 share length 9, with starts 14438, 14447, 14456 and 14465. The chain
        /// reaches 14474 after the fourth.
        /// </summary>
        public static string CachedText1008()
        {
            return Cache[1008] ?? DecodeAndCache(1008, 14438, 9);
        }
        public static string CachedText1009()
        {
            return Cache[1009] ?? DecodeAndCache(1009, 14447, 9);
        }
        public static string CachedText1010()
        {
            return Cache[1010] ?? DecodeAndCache(1010, 14456, 9);
        }
        public static string CachedText1011()
        {
            return Cache[1011] ?? DecodeAndCache(1011, 14465, 9);
        }
        public static string CachedText1012()
        {
            return Cache[1012] ?? DecodeAndCache(1012, 14474, 14);
        }
        public static string CachedText1013()
        {
            return Cache[1013] ?? DecodeAndCache(1013, 14488, 12);
        }
        /// <summary>
        /// 14500 + 12 = 14512, where slot 1015 starts with length 9.
        /// </summary>
        public static string CachedText1014()
        {
            return Cache[1014] ?? DecodeAndCache(1014, 14500, 12);
        }
        public static string CachedText1015()
        {
            return Cache[1015] ?? DecodeAndCache(1015, 14512, 9);
        }
        public static string CachedText1016()
        {
            return Cache[1016] ?? DecodeAndCache(1016, 14521, 9);
        }
        public static string CachedText1017()
        {
            return Cache[1017] ?? DecodeAndCache(1017, 14530, 8);
        }
        /// <summary>
        /// Length 14 at 14538 ends at 14552, the start of slot 1019.
        /// </summary>
        public static string CachedText1018()
        {
            return Cache[1018] ?? DecodeAndCache(1018, 14538, 14);
        }
        public static string CachedText1019()
        {
            return Cache[1019] ?? DecodeAndCache(1019, 14552, 13);
        }
        public static string CachedText1020()
        {
            return Cache[1020] ?? DecodeAndCache(1020, 14565, 14);
        }
        public static string CachedText1021()
        {
            return Cache[1021] ?? DecodeAndCache(1021, 14579, 16);
        }
        /// <summary>
        /// Start 14595, length 25, end 14620, which is where slot 1023's 13-long range begins.
        /// </summary>
        public static string CachedText1022()
        {
            return Cache[1022] ?? DecodeAndCache(1022, 14595, 25);
        }
        public static string CachedText1023()
        {
            return Cache[1023] ?? DecodeAndCache(1023, 14620, 13);
        }
        public static string CachedText1024()
        {
            return Cache[1024] ?? DecodeAndCache(1024, 14633, 16);
        }
        public static string CachedText1025()
        {
            return Cache[1025] ?? DecodeAndCache(1025, 14649, 19);
        }
        /// <summary>
        /// Slots 1026 and 1027 both pass length 20. 1026 ends at 14688, the start of 1027.
        /// </summary>
        public static string CachedText1026()
        {
            return Cache[1026] ?? DecodeAndCache(1026, 14668, 20);
        }
        public static string CachedText1027()
        {
            return Cache[1027] ?? DecodeAndCache(1027, 14688, 20);
        }
        public static string CachedText1028()
        {
            return Cache[1028] ?? DecodeAndCache(1028, 14708, 11);
        }
        public static string CachedText1029()
        {
            return Cache[1029] ?? DecodeAndCache(1029, 14719, 23);
        }
        /// <summary>
        /// 14742 + 19 = 14761, the start used by slot 1031.
        /// </summary>
        public static string CachedText1030()
        {
            return Cache[1030] ?? DecodeAndCache(1030, 14742, 19);
        }
        public static string CachedText1031()
        {
            return Cache[1031] ?? DecodeAndCache(1031, 14761, 18);
        }
        public static string CachedText1032()
        {
            return Cache[1032] ?? DecodeAndCache(1032, 14779, 18);
        }
        public static string CachedText1033()
        {
            return Cache[1033] ?? DecodeAndCache(1033, 14797, 13);
        }
        /// <summary>
        /// Length 13 from 14810 ends at 14823, where slot 1035 starts.
        /// </summary>
        public static string CachedText1034()
        {
            return Cache[1034] ?? DecodeAndCache(1034, 14810, 13);
        }
        public static string CachedText1035()
        {
            return Cache[1035] ?? DecodeAndCache(1035, 14823, 19);
        }
        public static string CachedText1036()
        {
            return Cache[1036] ?? DecodeAndCache(1036, 14842, 9);
        }
        public static string CachedText1037()
        {
            return Cache[1037] ?? DecodeAndCache(1037, 14851, 10);
        }
        /// <summary>
        /// Slots 1037 and 1038 are each 10 long. 1038 spans 14861 to 14871.
        /// </summary>
        public static string CachedText1038()
        {
            return Cache[1038] ?? DecodeAndCache(1038, 14861, 10);
        }
        public static string CachedText1039()
        {
            return Cache[1039] ?? DecodeAndCache(1039, 14871, 12);
        }
        public static string CachedText1040()
        {
            return Cache[1040] ?? DecodeAndCache(1040, 14883, 12);
        }
        public static string CachedText1041()
        {
            return Cache[1041] ?? DecodeAndCache(1041, 14895, 13);
        }
        /// <summary>
        /// Start 14908, length 10, end 14918, the start for slot 1043.
        /// </summary>
        public static string CachedText1042()
        {
            return Cache[1042] ?? DecodeAndCache(1042, 14908, 10);
        }
        public static string CachedText1043()
        {
            return Cache[1043] ?? DecodeAndCache(1043, 14918, 13);
        }
        public static string CachedText1044()
        {
            return Cache[1044] ?? DecodeAndCache(1044, 14931, 14);
        }
        public static string CachedText1045()
        {
            return Cache[1045] ?? DecodeAndCache(1045, 14945, 17);
        }
        /// <summary>
        /// Slots 1046 and 1047 are both 15 long. 1046 ends at 14977.
        /// </summary>
        public static string CachedText1046()
        {
            return Cache[1046] ?? DecodeAndCache(1046, 14962, 15);
        }
        public static string CachedText1047()
        {
            return Cache[1047] ?? DecodeAndCache(1047, 14977, 15);
        }
        /// <summary>
        /// From here the lengths jump into the 30 to 50 range. Slot 1048 covers 48 units from 14992
        /// to 15040, and slot 1049 continues with 51 to 15091.
        /// </summary>
        public static string CachedText1048()
        {
            return Cache[1048] ?? DecodeAndCache(1048, 14992, 48);
        }
        public static string CachedText1049()
        {
            return Cache[1049] ?? DecodeAndCache(1049, 15040, 51);
        }
        public static string CachedText1050()
        {
            return Cache[1050] ?? DecodeAndCache(1050, 15091, 32);
        }
        public static string CachedText1051()
        {
            return Cache[1051] ?? DecodeAndCache(1051, 15123, 50);
        }
        /// <summary>
        /// 15173 + 42 = 15215, the start for slot 1053's range of 39.
        /// </summary>
        public static string CachedText1052()
        {
            return Cache[1052] ?? DecodeAndCache(1052, 15173, 42);
        }
        public static string CachedText1053()
        {
            return Cache[1053] ?? DecodeAndCache(1053, 15215, 39);
        }
        public static string CachedText1054()
        {
            return Cache[1054] ?? DecodeAndCache(1054, 15254, 34);
        }
        public static string CachedText1055()
        {
            return Cache[1055] ?? DecodeAndCache(1055, 15288, 33);
        }
        /// <summary>
        /// Length 32 at 15321 ends at 15353. Slot 1057 then takes 33 from there.
        /// </summary>
        public static string CachedText1056()
        {
            return Cache[1056] ?? DecodeAndCache(1056, 15321, 32);
        }
        public static string CachedText1057()
        {
            return Cache[1057] ?? DecodeAndCache(1057, 15353, 33);
        }
        public static string CachedText1058()
        {
            return Cache[1058] ?? DecodeAndCache(1058, 15386, 39);
        }
        public static string CachedText1059()
        {
            return Cache[1059] ?? DecodeAndCache(1059, 15425, 33);
        }
        /// <summary>
        /// Start 15458, length 48, end 15506, which slot 1061 passes as its start.
        /// </summary>
        public static string CachedText1060()
        {
            return Cache[1060] ?? DecodeAndCache(1060, 15458, 48);
        }
        public static string CachedText1061()
        {
            return Cache[1061] ?? DecodeAndCache(1061, 15506, 38);
        }
        public static string CachedText1062()
        {
            return Cache[1062] ?? DecodeAndCache(1062, 15544, 41);
        }
        public static string CachedText1063()
        {
            return Cache[1063] ?? DecodeAndCache(1063, 15585, 37);
        }
        /// <summary>
        /// 15622 + 37 = 15659. Slots 1063 and 1064 share length 37.
        /// </summary>
        public static string CachedText1064()
        {
            return Cache[1064] ?? DecodeAndCache(1064, 15622, 37);
        }
        public static string CachedText1065()
        {
            return Cache[1065] ?? DecodeAndCache(1065, 15659, 34);
        }
        public static string CachedText1066()
        {
            return Cache[1066] ?? DecodeAndCache(1066, 15693, 34);
        }
        /// <summary>
        /// Slots 1067 and 1068 are single-unit ranges at 15727 and 15728, sitting between much
        /// longer neighbours. The chain resumes at 15729 with length 38.
        /// </summary>
        public static string CachedText1067()
        {
            return Cache[1067] ?? DecodeAndCache(1067, 15727, 1);
        }
        public static string CachedText1068()
        {
            return Cache[1068] ?? DecodeAndCache(1068, 15728, 1);
        }
        public static string CachedText1069()
        {
            return Cache[1069] ?? DecodeAndCache(1069, 15729, 38);
        }
        public static string CachedText1070()
        {
            return Cache[1070] ?? DecodeAndCache(1070, 15767, 38);
        }
        public static string CachedText1071()
        {
            return Cache[1071] ?? DecodeAndCache(1071, 15805, 34);
        }
        /// <summary>
        /// 15839 + 35 = 15874. Slots 1072 to 1074 all use 35 and reach 15944.
        /// </summary>
        public static string CachedText1072()
        {
            return Cache[1072] ?? DecodeAndCache(1072, 15839, 35);
        }
        public static string CachedText1073()
        {
            return Cache[1073] ?? DecodeAndCache(1073, 15874, 35);
        }
        public static string CachedText1074()
        {
            return Cache[1074] ?? DecodeAndCache(1074, 15909, 35);
        }
        public static string CachedText1075()
        {
            return Cache[1075] ?? DecodeAndCache(1075, 15944, 38);
        }
        /// <summary>
        /// Length 37 from 15982 ends at 16019, the start of slot 1077.
        /// </summary>
        public static string CachedText1076()
        {
            return Cache[1076] ?? DecodeAndCache(1076, 15982, 37);
        }
        public static string CachedText1077()
        {
            return Cache[1077] ?? DecodeAndCache(1077, 16019, 37);
        }
        public static string CachedText1078()
        {
            return Cache[1078] ?? DecodeAndCache(1078, 16056, 38);
        }
        public static string CachedText1079()
        {
            return Cache[1079] ?? DecodeAndCache(1079, 16094, 41);
        }
        /// <summary>
        /// Start 16135, length 42, end 16177, where slot 1081's range of 37 begins.
        /// </summary>
        public static string CachedText1080()
        {
            return Cache[1080] ?? DecodeAndCache(1080, 16135, 42);
        }
        public static string CachedText1081()
        {
            return Cache[1081] ?? DecodeAndCache(1081, 16177, 37);
        }
        public static string CachedText1082()
        {
            return Cache[1082] ?? DecodeAndCache(1082, 16214, 42);
        }
        /// <summary>
        /// Slots 1083 to 1086 each pass length 34. Their starts step from 16256 by 34, and the
        /// chain reaches 16392 after the fourth.
        /// </summary>
        public static string CachedText1083()
        {
            return Cache[1083] ?? DecodeAndCache(1083, 16256, 34);
        }
        public static string CachedText1084()
        {
            return Cache[1084] ?? DecodeAndCache(1084, 16290, 34);
        }
        public static string CachedText1085()
        {
            return Cache[1085] ?? DecodeAndCache(1085, 16324, 34);
        }
        public static string CachedText1086()
        {
            return Cache[1086] ?? DecodeAndCache(1086, 16358, 34);
        }
        public static string CachedText1087()
        {
            return Cache[1087] ?? DecodeAndCache(1087, 16392, 39);
        }
        public static string CachedText1088()
        {
            return Cache[1088] ?? DecodeAndCache(1088, 16431, 38);
        }
        public static string CachedText1089()
        {
            return Cache[1089] ?? DecodeAndCache(1089, 16469, 39);
        }
        /// <summary>
        /// 16508 + 50 = 16558, the start for slot 1091's 44-long range.
        /// </summary>
        public static string CachedText1090()
        {
            return Cache[1090] ?? DecodeAndCache(1090, 16508, 50);
        }
        public static string CachedText1091()
        {
            return Cache[1091] ?? DecodeAndCache(1091, 16558, 44);
        }
        public static string CachedText1092()
        {
            return Cache[1092] ?? DecodeAndCache(1092, 16602, 45);
        }
        public static string CachedText1093()
        {
            return Cache[1093] ?? DecodeAndCache(1093, 16647, 45);
        }
        /// <summary>
        /// Slots 1094 and 1095 both use length 43. 1094 spans 16692 to 16735.
        /// </summary>
        public static string CachedText1094()
        {
            return Cache[1094] ?? DecodeAndCache(1094, 16692, 43);
        }
        public static string CachedText1095()
        {
            return Cache[1095] ?? DecodeAndCache(1095, 16735, 43);
        }
        public static string CachedText1096()
        {
            return Cache[1096] ?? DecodeAndCache(1096, 16778, 44);
        }
        public static string CachedText1097()
        {
            return Cache[1097] ?? DecodeAndCache(1097, 16822, 36);
        }
        /// <summary>
        /// Length 44 at 16858 ends at 16902. Slots 1099 and 1100 then take 40 each.
        /// </summary>
        public static string CachedText1098()
        {
            return Cache[1098] ?? DecodeAndCache(1098, 16858, 44);
        }
        public static string CachedText1099()
        {
            return Cache[1099] ?? DecodeAndCache(1099, 16902, 40);
        }
        public static string CachedText1100()
        {
            return Cache[1100] ?? DecodeAndCache(1100, 16942, 40);
        }
        /// <summary>
        /// Start 16982, length 22, end 17004, where slot 1102 begins.
        /// </summary>
        public static string CachedText1101()
        {
            return Cache[1101] ?? DecodeAndCache(1101, 16982, 22);
        }
        public static string CachedText1102()
        {
            return Cache[1102] ?? DecodeAndCache(1102, 17004, 23);
        }
        public static string CachedText1103()
        {
            return Cache[1103] ?? DecodeAndCache(1103, 17027, 33);
        }
        public static string CachedText1104()
        {
            return Cache[1104] ?? DecodeAndCache(1104, 17060, 33);
        }
        public static string CachedText1105()
        {
            return Cache[1105] ?? DecodeAndCache(1105, 17093, 35);
        }
        /// <summary>
        /// 17128 + 32 = 17160, the start for slot 1107.
        /// </summary>
        public static string CachedText1106()
        {
            return Cache[1106] ?? DecodeAndCache(1106, 17128, 32);
        }
        public static string CachedText1107()
        {
            return Cache[1107] ?? DecodeAndCache(1107, 17160, 34);
        }
        public static string CachedText1108()
        {
            return Cache[1108] ?? DecodeAndCache(1108, 17194, 34);
        }
        public static string CachedText1109()
        {
            return Cache[1109] ?? DecodeAndCache(1109, 17228, 35);
        }
        /// <summary>
        /// Length 31 from 17263 ends at 17294. Slot 1111 then takes 23.
        /// </summary>
        public static string CachedText1110()
        {
            return Cache[1110] ?? DecodeAndCache(1110, 17263, 31);
        }
        public static string CachedText1111()
        {
            return Cache[1111] ?? DecodeAndCache(1111, 17294, 23);
        }
        public static string CachedText1112()
        {
            return Cache[1112] ?? DecodeAndCache(1112, 17317, 43);
        }
        public static string CachedText1113()
        {
            return Cache[1113] ?? DecodeAndCache(1113, 17360, 34);
        }
        /// <summary>
        /// 17394 + 31 = 17425, where slot 1115's 43-long range starts.
        /// </summary>
        public static string CachedText1114()
        {
            return Cache[1114] ?? DecodeAndCache(1114, 17394, 31);
        }
        public static string CachedText1115()
        {
            return Cache[1115] ?? DecodeAndCache(1115, 17425, 43);
        }
        public static string CachedText1116()
        {
            return Cache[1116] ?? DecodeAndCache(1116, 17468, 21);
        }
        /// <summary>
        /// Length 81 at 17489 ends at 17570. Slots 1118 and 1119 follow with 60 and 59.
        /// </summary>
        public static string CachedText1117()
        {
            return Cache[1117] ?? DecodeAndCache(1117, 17489, 81);
        }
        public static string CachedText1118()
        {
            return Cache[1118] ?? DecodeAndCache(1118, 17570, 60);
        }
        public static string CachedText1119()
        {
            return Cache[1119] ?? DecodeAndCache(1119, 17630, 59);
        }
        /// <summary>
        /// Start 17689, length 38, end 17727, the start of slot 1121.
        /// </summary>
        public static string CachedText1120()
        {
            return Cache[1120] ?? DecodeAndCache(1120, 17689, 38);
        }
        public static string CachedText1121()
        {
            return Cache[1121] ?? DecodeAndCache(1121, 17727, 40);
        }
        public static string CachedText1122()
        {
            return Cache[1122] ?? DecodeAndCache(1122, 17767, 27);
        }
        public static string CachedText1123()
        {
            return Cache[1123] ?? DecodeAndCache(1123, 17794, 19);
        }
        /// <summary>
        /// A 2-long range from 17813 to 17815 sits between slot 1123's 19 and slot 1125's 14.
        /// </summary>
        public static string CachedText1124()
        {
            return Cache[1124] ?? DecodeAndCache(1124, 17813, 2);
        }
        public static string CachedText1125()
        {
            return Cache[1125] ?? DecodeAndCache(1125, 17815, 14);
        }
        public static string CachedText1126()
        {
            return Cache[1126] ?? DecodeAndCache(1126, 17829, 12);
        }
        public static string CachedText1127()
        {
            return Cache[1127] ?? DecodeAndCache(1127, 17841, 10);
        }
        /// <summary>
        /// 17851 + 9 = 17860, where slot 1129's range of 25 starts.
        /// </summary>
        public static string CachedText1128()
        {
            return Cache[1128] ?? DecodeAndCache(1128, 17851, 9);
        }
        public static string CachedText1129()
        {
            return Cache[1129] ?? DecodeAndCache(1129, 17860, 25);
        }
        public static string CachedText1130()
        {
            return Cache[1130] ?? DecodeAndCache(1130, 17885, 51);
        }
        /// <summary>
        /// Length 233 is the largest in this part. It runs from 17936 to 18169, so slot 1132 must
        /// start at 18169.
        /// </summary>
        public static string CachedText1131()
        {
            return Cache[1131] ?? DecodeAndCache(1131, 17936, 233);
        }
        public static string CachedText1132()
        {
            return Cache[1132] ?? DecodeAndCache(1132, 18169, 26);
        }
        public static string CachedText1133()
        {
            return Cache[1133] ?? DecodeAndCache(1133, 18195, 38);
        }
        /// <summary>
        /// 18233 + 21 = 18254, the start for slot 1135.
        /// </summary>
        public static string CachedText1134()
        {
            return Cache[1134] ?? DecodeAndCache(1134, 18233, 21);
        }
        public static string CachedText1135()
        {
            return Cache[1135] ?? DecodeAndCache(1135, 18254, 25);
        }
        public static string CachedText1136()
        {
            return Cache[1136] ?? DecodeAndCache(1136, 18279, 16);
        }
        /// <summary>
        /// Slots 1137 to 1141 all have length 11, starting at 18295 and stepping by 11. The chain
        /// reaches 18350 after the fifth.
        /// </summary>
        public static string CachedText1137()
        {
            return Cache[1137] ?? DecodeAndCache(1137, 18295, 11);
        }
        public static string CachedText1138()
        {
            return Cache[1138] ?? DecodeAndCache(1138, 18306, 11);
        }
        public static string CachedText1139()
        {
            return Cache[1139] ?? DecodeAndCache(1139, 18317, 11);
        }
        public static string CachedText1140()
        {
            return Cache[1140] ?? DecodeAndCache(1140, 18328, 11);
        }
        public static string CachedText1141()
        {
            return Cache[1141] ?? DecodeAndCache(1141, 18339, 11);
        }
        public static string CachedText1142()
        {
            return Cache[1142] ?? DecodeAndCache(1142, 18350, 18);
        }
        public static string CachedText1143()
        {
            return Cache[1143] ?? DecodeAndCache(1143, 18368, 18);
        }
        /// <summary>
        /// Length 55 at 18386 ends at 18441, the start of slot 1145's 16-long range.
        /// </summary>
        public static string CachedText1144()
        {
            return Cache[1144] ?? DecodeAndCache(1144, 18386, 55);
        }
        public static string CachedText1145()
        {
            return Cache[1145] ?? DecodeAndCache(1145, 18441, 16);
        }
        public static string CachedText1146()
        {
            return Cache[1146] ?? DecodeAndCache(1146, 18457, 10);
        }
        public static string CachedText1147()
        {
            return Cache[1147] ?? DecodeAndCache(1147, 18467, 12);
        }
        /// <summary>
        /// 18479 + 17 = 18496. Slots 1149 to 1151 then take the short lengths 5, 3 and 5.
        /// </summary>
        public static string CachedText1148()
        {
            return Cache[1148] ?? DecodeAndCache(1148, 18479, 17);
        }
        public static string CachedText1149()
        {
            return Cache[1149] ?? DecodeAndCache(1149, 18496, 5);
        }
        public static string CachedText1150()
        {
            return Cache[1150] ?? DecodeAndCache(1150, 18501, 3);
        }
        public static string CachedText1151()
        {
            return Cache[1151] ?? DecodeAndCache(1151, 18504, 5);
        }
        /// <summary>
        /// Start 18509, length 13, end 18522, where slot 1153 begins.
        /// </summary>
        public static string CachedText1152()
        {
            return Cache[1152] ?? DecodeAndCache(1152, 18509, 13);
        }
        public static string CachedText1153()
        {
            return Cache[1153] ?? DecodeAndCache(1153, 18522, 4);
        }
        public static string CachedText1154()
        {
            return Cache[1154] ?? DecodeAndCache(1154, 18526, 10);
        }
        public static string CachedText1155()
        {
            return Cache[1155] ?? DecodeAndCache(1155, 18536, 10);
        }
        /// <summary>
        /// Length 20 from 18546 ends at 18566, the start of slot 1157.
        /// </summary>
        public static string CachedText1156()
        {
            return Cache[1156] ?? DecodeAndCache(1156, 18546, 20);
        }
        public static string CachedText1157()
        {
            return Cache[1157] ?? DecodeAndCache(1157, 18566, 9);
        }
        public static string CachedText1158()
        {
            return Cache[1158] ?? DecodeAndCache(1158, 18575, 10);
        }
        /// <summary>
        /// A single-unit range at 18585, ending at 18586, where slot 1160 starts with length 17.
        /// </summary>
        public static string CachedText1159()
        {
            return Cache[1159] ?? DecodeAndCache(1159, 18585, 1);
        }
        public static string CachedText1160()
        {
            return Cache[1160] ?? DecodeAndCache(1160, 18586, 17);
        }
        public static string CachedText1161()
        {
            return Cache[1161] ?? DecodeAndCache(1161, 18603, 14);
        }
        public static string CachedText1162()
        {
            return Cache[1162] ?? DecodeAndCache(1162, 18617, 3);
        }
        /// <summary>
        /// 18620 + 48 = 18668, the start for slot 1164's range of 33.
        /// </summary>
        public static string CachedText1163()
        {
            return Cache[1163] ?? DecodeAndCache(1163, 18620, 48);
        }
        public static string CachedText1164()
        {
            return Cache[1164] ?? DecodeAndCache(1164, 18668, 33);
        }
        public static string CachedText1165()
        {
            return Cache[1165] ?? DecodeAndCache(1165, 18701, 29);
        }
        public static string CachedText1166()
        {
            return Cache[1166] ?? DecodeAndCache(1166, 18730, 7);
        }
        /// <summary>
        /// Length 43 at 18737 ends at 18780, which slot 1168 takes as its start.
        /// </summary>
        public static string CachedText1167()
        {
            return Cache[1167] ?? DecodeAndCache(1167, 18737, 43);
        }
        public static string CachedText1168()
        {
            return Cache[1168] ?? DecodeAndCache(1168, 18780, 38);
        }
        public static string CachedText1169()
        {
            return Cache[1169] ?? DecodeAndCache(1169, 18818, 34);
        }
        public static string CachedText1170()
        {
            return Cache[1170] ?? DecodeAndCache(1170, 18852, 5);
        }
        /// <summary>
        /// 18857 + 46 = 18903, where slot 1172's 30-long range begins.
        /// </summary>
        public static string CachedText1171()
        {
            return Cache[1171] ?? DecodeAndCache(1171, 18857, 46);
        }
        public static string CachedText1172()
        {
            return Cache[1172] ?? DecodeAndCache(1172, 18903, 30);
        }
        public static string CachedText1173()
        {
            return Cache[1173] ?? DecodeAndCache(1173, 18933, 41);
        }
        public static string CachedText1174()
        {
            return Cache[1174] ?? DecodeAndCache(1174, 18974, 28);
        }
        /// <summary>
        /// Start 19002, length 36, end 19038, the start of slot 1176.
        /// </summary>
        public static string CachedText1175()
        {
            return Cache[1175] ?? DecodeAndCache(1175, 19002, 36);
        }
        public static string CachedText1176()
        {
            return Cache[1176] ?? DecodeAndCache(1176, 19038, 27);
        }
        public static string CachedText1177()
        {
            return Cache[1177] ?? DecodeAndCache(1177, 19065, 28);
        }
        public static string CachedText1178()
        {
            return Cache[1178] ?? DecodeAndCache(1178, 19093, 25);
        }
        /// <summary>
        /// Slots 1178 and 1179 both have length 25. 1179 runs from 19118 to 19143.
        /// </summary>
        public static string CachedText1179()
        {
            return Cache[1179] ?? DecodeAndCache(1179, 19118, 25);
        }
        public static string CachedText1180()
        {
            return Cache[1180] ?? DecodeAndCache(1180, 19143, 6);
        }
        public static string CachedText1181()
        {
            return Cache[1181] ?? DecodeAndCache(1181, 19149, 13);
        }
        /// <summary>
        /// A length-1 range at 19162 ends at 19163, which slot 1183 uses as its start.
        /// </summary>
        public static string CachedText1182()
        {
            return Cache[1182] ?? DecodeAndCache(1182, 19162, 1);
        }
        public static string CachedText1183()
        {
            return Cache[1183] ?? DecodeAndCache(1183, 19163, 13);
        }
        public static string CachedText1184()
        {
            return Cache[1184] ?? DecodeAndCache(1184, 19176, 11);
        }
        /// <summary>
        /// Another single-unit range, 19187 to 19188. Slot 1186 follows with length 6.
        /// </summary>
        public static string CachedText1185()
        {
            return Cache[1185] ?? DecodeAndCache(1185, 19187, 1);
        }
        public static string CachedText1186()
        {
            return Cache[1186] ?? DecodeAndCache(1186, 19188, 6);
        }
        public static string CachedText1187()
        {
            return Cache[1187] ?? DecodeAndCache(1187, 19194, 13);
        }
        public static string CachedText1188()
        {
            return Cache[1188] ?? DecodeAndCache(1188, 19207, 13);
        }
        /// <summary>
        /// 19220 + 20 = 19240, the start for slot 1190.
        /// </summary>
        public static string CachedText1189()
        {
            return Cache[1189] ?? DecodeAndCache(1189, 19220, 20);
        }
        public static string CachedText1190()
        {
            return Cache[1190] ?? DecodeAndCache(1190, 19240, 10);
        }
        public static string CachedText1191()
        {
            return Cache[1191] ?? DecodeAndCache(1191, 19250, 12);
        }
        public static string CachedText1192()
        {
            return Cache[1192] ?? DecodeAndCache(1192, 19262, 11);
        }
        /// <summary>
        /// The length-1 range at 19273 ends at 19274, where slot 1194 begins.
        /// </summary>
        public static string CachedText1193()
        {
            return Cache[1193] ?? DecodeAndCache(1193, 19273, 1);
        }
        public static string CachedText1194()
        {
            return Cache[1194] ?? DecodeAndCache(1194, 19274, 9);
        }
        public static string CachedText1195()
        {
            return Cache[1195] ?? DecodeAndCache(1195, 19283, 10);
        }
        public static string CachedText1196()
        {
            return Cache[1196] ?? DecodeAndCache(1196, 19293, 5);
        }
        /// <summary>
        /// Length 10 from 19298 ends at 19308. Slots 1198 and 1199 then take 6 each.
        /// </summary>
        public static string CachedText1197()
        {
            return Cache[1197] ?? DecodeAndCache(1197, 19298, 10);
        }
        public static string CachedText1198()
        {
            return Cache[1198] ?? DecodeAndCache(1198, 19308, 6);
        }
        public static string CachedText1199()
        {
            return Cache[1199] ?? DecodeAndCache(1199, 19314, 6);
        }
        /// <summary>
        /// 19320 + 39 = 19359, the start of slot 1201's range of 30.
        /// </summary>
        public static string CachedText1200()
        {
            return Cache[1200] ?? DecodeAndCache(1200, 19320, 39);
        }
        public static string CachedText1201()
        {
            return Cache[1201] ?? DecodeAndCache(1201, 19359, 30);
        }
        public static string CachedText1202()
        {
            return Cache[1202] ?? DecodeAndCache(1202, 19389, 7);
        }
        public static string CachedText1203()
        {
            return Cache[1203] ?? DecodeAndCache(1203, 19396, 9);
        }
        public static string CachedText1204()
        {
            return Cache[1204] ?? DecodeAndCache(1204, 19405, 18);
        }
        /// <summary>
        /// Slots 1205 to 1208 form a run of long ranges, from 19423 up to 20040. Slot 1205 itself
        /// is 96 long and ends at 19519.
        /// </summary>
        public static string CachedText1205()
        {
            return Cache[1205] ?? DecodeAndCache(1205, 19423, 96);
        }
        /// <summary>
        /// Length 188 from 19519 ends at 19707. Among the accessors here, only slot 1131's 233 is
        /// longer.
        /// </summary>
        public static string CachedText1206()
        {
            return Cache[1206] ?? DecodeAndCache(1206, 19519, 188);
        }
        /// <summary>
        /// 19707 + 155 = 19862, the start passed by slot 1208.
        /// </summary>
        public static string CachedText1207()
        {
            return Cache[1207] ?? DecodeAndCache(1207, 19707, 155);
        }
        /// <summary>
        /// Length 178 at 19862 ends at 20040. The chain then drops back to short ranges with slot
        /// 1209's 3.
        /// </summary>
        public static string CachedText1208()
        {
            return Cache[1208] ?? DecodeAndCache(1208, 19862, 178);
        }
        public static string CachedText1209()
        {
            return Cache[1209] ?? DecodeAndCache(1209, 20040, 3);
        }
        public static string CachedText1210()
        {
            return Cache[1210] ?? DecodeAndCache(1210, 20043, 14);
        }
        public static string CachedText1211()
        {
            return Cache[1211] ?? DecodeAndCache(1211, 20057, 6);
        }
        /// <summary>
        /// Slots 1212 and 1213 are both 14 long. 1212 covers 20063 to 20077.
        /// </summary>
        public static string CachedText1212()
        {
            return Cache[1212] ?? DecodeAndCache(1212, 20063, 14);
        }
        public static string CachedText1213()
        {
            return Cache[1213] ?? DecodeAndCache(1213, 20077, 14);
        }
        public static string CachedText1214()
        {
            return Cache[1214] ?? DecodeAndCache(1214, 20091, 6);
        }
        /// <summary>
        /// Start 20097, length 22, end 20119, where slot 1216 begins.
        /// </summary>
        public static string CachedText1215()
        {
            return Cache[1215] ?? DecodeAndCache(1215, 20097, 22);
        }
        public static string CachedText1216()
        {
            return Cache[1216] ?? DecodeAndCache(1216, 20119, 7);
        }
        public static string CachedText1217()
        {
            return Cache[1217] ?? DecodeAndCache(1217, 20126, 3);
        }
        public static string CachedText1218()
        {
            return Cache[1218] ?? DecodeAndCache(1218, 20129, 2);
        }
        /// <summary>
        /// Slots 1219 to 1221 each pass length 7, starting at 20131, 20138 and 20145. The chain
        /// reaches 20152 after them.
        /// </summary>
        public static string CachedText1219()
        {
            return Cache[1219] ?? DecodeAndCache(1219, 20131, 7);
        }
        public static string CachedText1220()
        {
            return Cache[1220] ?? DecodeAndCache(1220, 20138, 7);
        }
        public static string CachedText1221()
        {
            return Cache[1221] ?? DecodeAndCache(1221, 20145, 7);
        }
        public static string CachedText1222()
        {
            return Cache[1222] ?? DecodeAndCache(1222, 20152, 21);
        }
        public static string CachedText1223()
        {
            return Cache[1223] ?? DecodeAndCache(1223, 20173, 23);
        }
        public static string CachedText1224()
        {
            return Cache[1224] ?? DecodeAndCache(1224, 20196, 23);
        }
        /// <summary>
        /// A 2-long range from 20219 to 20221, where slot 1226's 26-long range starts.
        /// </summary>
        public static string CachedText1225()
        {
            return Cache[1225] ?? DecodeAndCache(1225, 20219, 2);
        }
        public static string CachedText1226()
        {
            return Cache[1226] ?? DecodeAndCache(1226, 20221, 26);
        }
        public static string CachedText1227()
        {
            return Cache[1227] ?? DecodeAndCache(1227, 20247, 14);
        }
        public static string CachedText1228()
        {
            return Cache[1228] ?? DecodeAndCache(1228, 20261, 38);
        }
        /// <summary>
        /// 20299 + 48 = 20347, the start of slot 1230.
        /// </summary>
        public static string CachedText1229()
        {
            return Cache[1229] ?? DecodeAndCache(1229, 20299, 48);
        }
        public static string CachedText1230()
        {
            return Cache[1230] ?? DecodeAndCache(1230, 20347, 12);
        }
        public static string CachedText1231()
        {
            return Cache[1231] ?? DecodeAndCache(1231, 20359, 4);
        }
        public static string CachedText1232()
        {
            return Cache[1232] ?? DecodeAndCache(1232, 20363, 12);
        }
        /// <summary>
        /// Last accessor in this part: start 20375, length 12, end 20387. Cache must accept index
        /// 1233 for this read to succeed. The null check and the DecodeAndCache call are not locked
        /// here, so two threads that find the slot empty at the same moment can both reach
        /// DecodeAndCache.
        /// </summary>
        public static string CachedText1233()
        {
            return Cache[1233] ?? DecodeAndCache(1233, 20375, 12);
        }
    }
}
