/*
 * Supplies the strings numbered 415 through 831, with one static accessor per number, and every
 * accessor uses the same two-step lookup. An accessor reads Cache at its own number and returns
 * that entry when it is non-null. Only a null entry leads to a call of DecodeAndCache, which
 * receives the number, a start position and a length, and the caller gets whatever that call
 * returns. Taken in order, the start positions form one unbroken run: each start equals the
 * previous start plus the previous length, from 5879 up to 11818. The slices therefore tile that
 * range with no gaps and no overlaps. The accessors share no state here besides Cache, and they
 * can be called in any order.
 */
namespace App.Strings
{
    internal partial class StringTable
    {
        /// <summary>
        /// The null-coalescing operator evaluates Cache[415] once, and a non-null value ends the
        /// expression without calling DecodeAndCache. On a null entry the call receives 415 as the
        /// slot, 5879 as the first position and 18 as the count, which covers positions 5879
        /// through 5896. Every accessor below repeats this shape with its own three constants.
        /// </summary>
        public static string GetString415() => Cache[415] ?? DecodeAndCache(415, 5879, 18);

        /// <summary>
        /// Starts at 5897 because the slice before it ends there: 5879 plus 18 is 5897. The same
        /// sum rule links each pair of neighbouring accessors in this class. If any length changes,
        /// every following start must shift by the same difference to keep the run unbroken.
        /// </summary>
        public static string GetString416() => Cache[416] ?? DecodeAndCache(416, 5897, 17);

        /// <summary>
        /// Three integers are kept in step here: the method suffix, the Cache index and the first
        /// argument are all 417. The same match holds for every accessor in the class, so a copied
        /// line needs all three edited together. Otherwise the accessor would read one slot and
        /// hand a different number to DecodeAndCache.
        /// </summary>
        public static string GetString417() => Cache[417] ?? DecodeAndCache(417, 5914, 17);

        /// <summary>
        /// Takes 14 positions starting at 5931, so it covers 5931 through 5944, and accessor 419
        /// begins at 5945.
        /// </summary>
        public static string GetString418() => Cache[418] ?? DecodeAndCache(418, 5931, 14);

        public static string GetString419() => Cache[419] ?? DecodeAndCache(419, 5945, 10);

        public static string GetString420() => Cache[420] ?? DecodeAndCache(420, 5955, 8);

        public static string GetString421() => Cache[421] ?? DecodeAndCache(421, 5963, 12);

        public static string GetString422() => Cache[422] ?? DecodeAndCache(422, 5975, 14);

        public static string GetString423() => Cache[423] ?? DecodeAndCache(423, 5989, 7);

        public static string GetString424() => Cache[424] ?? DecodeAndCache(424, 5996, 12);

        public static string GetString425() => Cache[425] ?? DecodeAndCache(425, 6008, 14);

        public static string GetString426() => Cache[426] ?? DecodeAndCache(426, 6022, 14);

        /// <summary>
        /// Carries the longest slice among accessors 415 to 440: 28 positions from 6036. The next
        /// accessor therefore begins at 6036 plus 28, which is 6064.
        /// </summary>
        public static string GetString427() => Cache[427] ?? DecodeAndCache(427, 6036, 28);

        public static string GetString428() => Cache[428] ?? DecodeAndCache(428, 6064, 6);

        public static string GetString429() => Cache[429] ?? DecodeAndCache(429, 6070, 6);

        public static string GetString430() => Cache[430] ?? DecodeAndCache(430, 6076, 5);

        public static string GetString431() => Cache[431] ?? DecodeAndCache(431, 6081, 11);

        /// <summary>
        /// Begins a run of five accessors, 432 through 436, that each take 14 positions. Their
        /// starts climb by exactly 14 per step (6092, 6106, 6120, 6134, 6148), and the run closes
        /// at 6162, where 437 begins.
        /// </summary>
        public static string GetString432() => Cache[432] ?? DecodeAndCache(432, 6092, 14);

        public static string GetString433() => Cache[433] ?? DecodeAndCache(433, 6106, 14);

        public static string GetString434() => Cache[434] ?? DecodeAndCache(434, 6120, 14);

        public static string GetString435() => Cache[435] ?? DecodeAndCache(435, 6134, 14);

        public static string GetString436() => Cache[436] ?? DecodeAndCache(436, 6148, 14);

        public static string GetString437() => Cache[437] ?? DecodeAndCache(437, 6162, 8);

        public static string GetString438() => Cache[438] ?? DecodeAndCache(438, 6170, 18);

        public static string GetString439() => Cache[439] ?? DecodeAndCache(439, 6188, 8);

        public static string GetString440() => Cache[440] ?? DecodeAndCache(440, 6196, 15);

        public static string GetString441() => Cache[441] ?? DecodeAndCache(441, 6211, 8);

        public static string GetString442() => Cache[442] ?? DecodeAndCache(442, 6219, 8);

        public static string GetString443() => Cache[443] ?? DecodeAndCache(443, 6227, 8);

        /// <summary>
        /// Begins three accessors of 11 positions each, 444 to 446. Their starts are 6235, 6246 and
        /// 6257, so the group ends just before 6268, the start of 447.
        /// </summary>
        public static string GetString444() => Cache[444] ?? DecodeAndCache(444, 6235, 11);

        public static string GetString445() => Cache[445] ?? DecodeAndCache(445, 6246, 11);

        public static string GetString446() => Cache[446] ?? DecodeAndCache(446, 6257, 11);

        public static string GetString447() => Cache[447] ?? DecodeAndCache(447, 6268, 19);

        public static string GetString448() => Cache[448] ?? DecodeAndCache(448, 6287, 13);

        public static string GetString449() => Cache[449] ?? DecodeAndCache(449, 6300, 13);

        public static string GetString450() => Cache[450] ?? DecodeAndCache(450, 6313, 14);

        public static string GetString451() => Cache[451] ?? DecodeAndCache(451, 6327, 13);

        public static string GetString452() => Cache[452] ?? DecodeAndCache(452, 6340, 8);

        public static string GetString453() => Cache[453] ?? DecodeAndCache(453, 6348, 7);

        public static string GetString454() => Cache[454] ?? DecodeAndCache(454, 6355, 10);

        public static string GetString455() => Cache[455] ?? DecodeAndCache(455, 6365, 6);

        public static string GetString456() => Cache[456] ?? DecodeAndCache(456, 6371, 13);

        public static string GetString457() => Cache[457] ?? DecodeAndCache(457, 6384, 10);

        public static string GetString458() => Cache[458] ?? DecodeAndCache(458, 6394, 11);

        public static string GetString459() => Cache[459] ?? DecodeAndCache(459, 6405, 17);

        public static string GetString460() => Cache[460] ?? DecodeAndCache(460, 6422, 12);

        public static string GetString461() => Cache[461] ?? DecodeAndCache(461, 6434, 13);

        public static string GetString462() => Cache[462] ?? DecodeAndCache(462, 6447, 8);

        public static string GetString463() => Cache[463] ?? DecodeAndCache(463, 6455, 11);

        public static string GetString464() => Cache[464] ?? DecodeAndCache(464, 6466, 15);

        public static string GetString465() => Cache[465] ?? DecodeAndCache(465, 6481, 8);

        public static string GetString466() => Cache[466] ?? DecodeAndCache(466, 6489, 15);

        public static string GetString467() => Cache[467] ?? DecodeAndCache(467, 6504, 7);

        public static string GetString468() => Cache[468] ?? DecodeAndCache(468, 6511, 10);

        public static string GetString469() => Cache[469] ?? DecodeAndCache(469, 6521, 14);

        public static string GetString470() => Cache[470] ?? DecodeAndCache(470, 6535, 3);

        /// <summary>
        /// Covers only two positions, 6538 and 6539. Short counts follow the same addition rule, so
        /// accessor 472 starts at 6540.
        /// </summary>
        public static string GetString471() => Cache[471] ?? DecodeAndCache(471, 6538, 2);

        public static string GetString472() => Cache[472] ?? DecodeAndCache(472, 6540, 10);

        public static string GetString473() => Cache[473] ?? DecodeAndCache(473, 6550, 7);

        public static string GetString474() => Cache[474] ?? DecodeAndCache(474, 6557, 13);

        public static string GetString475() => Cache[475] ?? DecodeAndCache(475, 6570, 15);

        public static string GetString476() => Cache[476] ?? DecodeAndCache(476, 6585, 21);

        public static string GetString477() => Cache[477] ?? DecodeAndCache(477, 6606, 12);

        public static string GetString478() => Cache[478] ?? DecodeAndCache(478, 6618, 12);

        public static string GetString479() => Cache[479] ?? DecodeAndCache(479, 6630, 11);

        public static string GetString480() => Cache[480] ?? DecodeAndCache(480, 6641, 16);

        /// <summary>
        /// Accessors 481 and 482 take four positions each, from 6657 and 6661. Their combined end
        /// is 6665, the start of 483.
        /// </summary>
        public static string GetString481() => Cache[481] ?? DecodeAndCache(481, 6657, 4);

        public static string GetString482() => Cache[482] ?? DecodeAndCache(482, 6661, 4);

        public static string GetString483() => Cache[483] ?? DecodeAndCache(483, 6665, 7);

        public static string GetString484() => Cache[484] ?? DecodeAndCache(484, 6672, 7);

        public static string GetString485() => Cache[485] ?? DecodeAndCache(485, 6679, 16);

        public static string GetString486() => Cache[486] ?? DecodeAndCache(486, 6695, 12);

        public static string GetString487() => Cache[487] ?? DecodeAndCache(487, 6707, 20);

        public static string GetString488() => Cache[488] ?? DecodeAndCache(488, 6727, 9);

        public static string GetString489() => Cache[489] ?? DecodeAndCache(489, 6736, 21);

        public static string GetString490() => Cache[490] ?? DecodeAndCache(490, 6757, 16);

        public static string GetString491() => Cache[491] ?? DecodeAndCache(491, 6773, 5);

        public static string GetString492() => Cache[492] ?? DecodeAndCache(492, 6778, 14);

        public static string GetString493() => Cache[493] ?? DecodeAndCache(493, 6792, 12);

        public static string GetString494() => Cache[494] ?? DecodeAndCache(494, 6804, 14);

        public static string GetString495() => Cache[495] ?? DecodeAndCache(495, 6818, 18);

        public static string GetString496() => Cache[496] ?? DecodeAndCache(496, 6836, 12);

        public static string GetString497() => Cache[497] ?? DecodeAndCache(497, 6848, 15);

        public static string GetString498() => Cache[498] ?? DecodeAndCache(498, 6863, 19);

        public static string GetString499() => Cache[499] ?? DecodeAndCache(499, 6882, 13);

        public static string GetString500() => Cache[500] ?? DecodeAndCache(500, 6895, 12);

        /// <summary>
        /// Begins three accessors of two positions each, 501 to 503, at 6907, 6909 and 6911.
        /// Together they cover six positions, so 504 begins at 6913.
        /// </summary>
        public static string GetString501() => Cache[501] ?? DecodeAndCache(501, 6907, 2);

        public static string GetString502() => Cache[502] ?? DecodeAndCache(502, 6909, 2);

        public static string GetString503() => Cache[503] ?? DecodeAndCache(503, 6911, 2);

        public static string GetString504() => Cache[504] ?? DecodeAndCache(504, 6913, 12);

        public static string GetString505() => Cache[505] ?? DecodeAndCache(505, 6925, 16);

        public static string GetString506() => Cache[506] ?? DecodeAndCache(506, 6941, 15);

        public static string GetString507() => Cache[507] ?? DecodeAndCache(507, 6956, 12);

        public static string GetString508() => Cache[508] ?? DecodeAndCache(508, 6968, 12);

        public static string GetString509() => Cache[509] ?? DecodeAndCache(509, 6980, 18);

        public static string GetString510() => Cache[510] ?? DecodeAndCache(510, 6998, 18);

        /// <summary>
        /// A 24-position slice from 7016 ends at 7039. The six four-position accessors that follow
        /// therefore start at 7040.
        /// </summary>
        public static string GetString511() => Cache[511] ?? DecodeAndCache(511, 7016, 24);

        /// <summary>
        /// Begins six accessors of four positions each, 512 through 517. Starting from 7040 and
        /// stepping by 4, they reach 7060 for 517, and their last position is 7063.
        /// </summary>
        public static string GetString512() => Cache[512] ?? DecodeAndCache(512, 7040, 4);

        public static string GetString513() => Cache[513] ?? DecodeAndCache(513, 7044, 4);

        public static string GetString514() => Cache[514] ?? DecodeAndCache(514, 7048, 4);

        public static string GetString515() => Cache[515] ?? DecodeAndCache(515, 7052, 4);

        public static string GetString516() => Cache[516] ?? DecodeAndCache(516, 7056, 4);

        public static string GetString517() => Cache[517] ?? DecodeAndCache(517, 7060, 4);

        /// <summary>
        /// Carries a single position, 7064, the smallest count used in this class; no accessor here
        /// passes a count of zero. Its successor therefore starts one position later, at 7065.
        /// </summary>
        public static string GetString518() => Cache[518] ?? DecodeAndCache(518, 7064, 1);

        /// <summary>
        /// Begins seven accessors of 13 positions each, 519 through 525. Seven times 13 is 91, so
        /// the group spans 7065 through 7155, and 526 starts at 7156.
        /// </summary>
        public static string GetString519() => Cache[519] ?? DecodeAndCache(519, 7065, 13);

        public static string GetString520() => Cache[520] ?? DecodeAndCache(520, 7078, 13);

        public static string GetString521() => Cache[521] ?? DecodeAndCache(521, 7091, 13);

        public static string GetString522() => Cache[522] ?? DecodeAndCache(522, 7104, 13);

        public static string GetString523() => Cache[523] ?? DecodeAndCache(523, 7117, 13);

        public static string GetString524() => Cache[524] ?? DecodeAndCache(524, 7130, 13);

        public static string GetString525() => Cache[525] ?? DecodeAndCache(525, 7143, 13);

        public static string GetString526() => Cache[526] ?? DecodeAndCache(526, 7156, 9);

        public static string GetString527() => Cache[527] ?? DecodeAndCache(527, 7165, 7);

        public static string GetString528() => Cache[528] ?? DecodeAndCache(528, 7172, 15);

        public static string GetString529() => Cache[529] ?? DecodeAndCache(529, 7187, 16);

        /// <summary>
        /// Begins a pattern of counts 11, 15 and 5 that repeats three times across accessors 530 to
        /// 538. Each cycle spans 31 positions, so the cycles begin at 7203, 7234 and 7265, and the
        /// last ends just before 7296.
        /// </summary>
        public static string GetString530() => Cache[530] ?? DecodeAndCache(530, 7203, 11);

        public static string GetString531() => Cache[531] ?? DecodeAndCache(531, 7214, 15);

        public static string GetString532() => Cache[532] ?? DecodeAndCache(532, 7229, 5);

        public static string GetString533() => Cache[533] ?? DecodeAndCache(533, 7234, 11);

        public static string GetString534() => Cache[534] ?? DecodeAndCache(534, 7245, 15);

        public static string GetString535() => Cache[535] ?? DecodeAndCache(535, 7260, 5);

        public static string GetString536() => Cache[536] ?? DecodeAndCache(536, 7265, 11);

        public static string GetString537() => Cache[537] ?? DecodeAndCache(537, 7276, 15);

        public static string GetString538() => Cache[538] ?? DecodeAndCache(538, 7291, 5);

        public static string GetString539() => Cache[539] ?? DecodeAndCache(539, 7296, 21);

        public static string GetString540() => Cache[540] ?? DecodeAndCache(540, 7317, 12);

        /// <summary>
        /// Begins three longer slices in a row: 541 takes 37 positions from 7329, 542 takes 40 from
        /// 7366, and 543 takes 33 from 7406. Together they reach 7439, where 544 begins.
        /// </summary>
        public static string GetString541() => Cache[541] ?? DecodeAndCache(541, 7329, 37);

        public static string GetString542() => Cache[542] ?? DecodeAndCache(542, 7366, 40);

        public static string GetString543() => Cache[543] ?? DecodeAndCache(543, 7406, 33);

        public static string GetString544() => Cache[544] ?? DecodeAndCache(544, 7439, 9);

        public static string GetString545() => Cache[545] ?? DecodeAndCache(545, 7448, 9);

        public static string GetString546() => Cache[546] ?? DecodeAndCache(546, 7457, 26);

        public static string GetString547() => Cache[547] ?? DecodeAndCache(547, 7483, 27);

        public static string GetString548() => Cache[548] ?? DecodeAndCache(548, 7510, 10);

        public static string GetString549() => Cache[549] ?? DecodeAndCache(549, 7520, 18);

        public static string GetString550() => Cache[550] ?? DecodeAndCache(550, 7538, 16);

        public static string GetString551() => Cache[551] ?? DecodeAndCache(551, 7554, 12);

        public static string GetString552() => Cache[552] ?? DecodeAndCache(552, 7566, 17);

        public static string GetString553() => Cache[553] ?? DecodeAndCache(553, 7583, 18);

        /// <summary>
        /// Accessors 554 and 555 take seven positions each, from 7601 and 7608. The long slice of
        /// 556 therefore begins at 7615.
        /// </summary>
        public static string GetString554() => Cache[554] ?? DecodeAndCache(554, 7601, 7);

        public static string GetString555() => Cache[555] ?? DecodeAndCache(555, 7608, 7);

        public static string GetString556() => Cache[556] ?? DecodeAndCache(556, 7615, 23);

        public static string GetString557() => Cache[557] ?? DecodeAndCache(557, 7638, 20);

        public static string GetString558() => Cache[558] ?? DecodeAndCache(558, 7658, 21);

        public static string GetString559() => Cache[559] ?? DecodeAndCache(559, 7679, 24);

        public static string GetString560() => Cache[560] ?? DecodeAndCache(560, 7703, 22);

        public static string GetString561() => Cache[561] ?? DecodeAndCache(561, 7725, 26);

        public static string GetString562() => Cache[562] ?? DecodeAndCache(562, 7751, 26);

        public static string GetString563() => Cache[563] ?? DecodeAndCache(563, 7777, 9);

        public static string GetString564() => Cache[564] ?? DecodeAndCache(564, 7786, 4);

        public static string GetString565() => Cache[565] ?? DecodeAndCache(565, 7790, 7);

        /// <summary>
        /// Holds a one-position slice at 7797 between two seven-position neighbours. 567 therefore
        /// starts at 7798.
        /// </summary>
        public static string GetString566() => Cache[566] ?? DecodeAndCache(566, 7797, 1);

        public static string GetString567() => Cache[567] ?? DecodeAndCache(567, 7798, 7);

        public static string GetString568() => Cache[568] ?? DecodeAndCache(568, 7805, 9);

        public static string GetString569() => Cache[569] ?? DecodeAndCache(569, 7814, 4);

        public static string GetString570() => Cache[570] ?? DecodeAndCache(570, 7818, 10);

        public static string GetString571() => Cache[571] ?? DecodeAndCache(571, 7828, 9);

        public static string GetString572() => Cache[572] ?? DecodeAndCache(572, 7837, 13);

        public static string GetString573() => Cache[573] ?? DecodeAndCache(573, 7850, 11);

        public static string GetString574() => Cache[574] ?? DecodeAndCache(574, 7861, 15);

        public static string GetString575() => Cache[575] ?? DecodeAndCache(575, 7876, 15);

        public static string GetString576() => Cache[576] ?? DecodeAndCache(576, 7891, 10);

        public static string GetString577() => Cache[577] ?? DecodeAndCache(577, 7901, 13);

        public static string GetString578() => Cache[578] ?? DecodeAndCache(578, 7914, 12);

        public static string GetString579() => Cache[579] ?? DecodeAndCache(579, 7926, 11);

        public static string GetString580() => Cache[580] ?? DecodeAndCache(580, 7937, 15);

        public static string GetString581() => Cache[581] ?? DecodeAndCache(581, 7952, 13);

        public static string GetString582() => Cache[582] ?? DecodeAndCache(582, 7965, 2);

        public static string GetString583() => Cache[583] ?? DecodeAndCache(583, 7967, 15);

        public static string GetString584() => Cache[584] ?? DecodeAndCache(584, 7982, 15);

        public static string GetString585() => Cache[585] ?? DecodeAndCache(585, 7997, 10);

        public static string GetString586() => Cache[586] ?? DecodeAndCache(586, 8007, 3);

        public static string GetString587() => Cache[587] ?? DecodeAndCache(587, 8010, 10);

        public static string GetString588() => Cache[588] ?? DecodeAndCache(588, 8020, 25);

        /// <summary>
        /// Covers one position, 8045. It sits between 588, which takes 25 positions from 8020, and
        /// 590, which starts at 8046.
        /// </summary>
        public static string GetString589() => Cache[589] ?? DecodeAndCache(589, 8045, 1);

        /// <summary>
        /// Takes 41 positions from 8046 and ends at 8086. Accessor 591 then takes 40 more from
        /// 8087, ending before 8127.
        /// </summary>
        public static string GetString590() => Cache[590] ?? DecodeAndCache(590, 8046, 41);

        public static string GetString591() => Cache[591] ?? DecodeAndCache(591, 8087, 40);

        public static string GetString592() => Cache[592] ?? DecodeAndCache(592, 8127, 26);

        public static string GetString593() => Cache[593] ?? DecodeAndCache(593, 8153, 16);

        public static string GetString594() => Cache[594] ?? DecodeAndCache(594, 8169, 9);

        public static string GetString595() => Cache[595] ?? DecodeAndCache(595, 8178, 9);

        public static string GetString596() => Cache[596] ?? DecodeAndCache(596, 8187, 12);

        public static string GetString597() => Cache[597] ?? DecodeAndCache(597, 8199, 10);

        public static string GetString598() => Cache[598] ?? DecodeAndCache(598, 8209, 3);

        public static string GetString599() => Cache[599] ?? DecodeAndCache(599, 8212, 15);

        public static string GetString600() => Cache[600] ?? DecodeAndCache(600, 8227, 2);

        public static string GetString601() => Cache[601] ?? DecodeAndCache(601, 8229, 15);

        public static string GetString602() => Cache[602] ?? DecodeAndCache(602, 8244, 3);

        public static string GetString603() => Cache[603] ?? DecodeAndCache(603, 8247, 9);

        public static string GetString604() => Cache[604] ?? DecodeAndCache(604, 8256, 3);

        public static string GetString605() => Cache[605] ?? DecodeAndCache(605, 8259, 13);

        /// <summary>
        /// Another single-position slice, at 8272. Accessor 607 therefore starts at 8273.
        /// </summary>
        public static string GetString606() => Cache[606] ?? DecodeAndCache(606, 8272, 1);

        public static string GetString607() => Cache[607] ?? DecodeAndCache(607, 8273, 16);

        public static string GetString608() => Cache[608] ?? DecodeAndCache(608, 8289, 15);

        public static string GetString609() => Cache[609] ?? DecodeAndCache(609, 8304, 13);

        public static string GetString610() => Cache[610] ?? DecodeAndCache(610, 8317, 3);

        public static string GetString611() => Cache[611] ?? DecodeAndCache(611, 8320, 14);

        public static string GetString612() => Cache[612] ?? DecodeAndCache(612, 8334, 10);

        public static string GetString613() => Cache[613] ?? DecodeAndCache(613, 8344, 22);

        public static string GetString614() => Cache[614] ?? DecodeAndCache(614, 8366, 17);

        public static string GetString615() => Cache[615] ?? DecodeAndCache(615, 8383, 13);

        public static string GetString616() => Cache[616] ?? DecodeAndCache(616, 8396, 13);

        public static string GetString617() => Cache[617] ?? DecodeAndCache(617, 8409, 12);

        public static string GetString618() => Cache[618] ?? DecodeAndCache(618, 8421, 8);

        public static string GetString619() => Cache[619] ?? DecodeAndCache(619, 8429, 8);

        public static string GetString620() => Cache[620] ?? DecodeAndCache(620, 8437, 25);

        public static string GetString621() => Cache[621] ?? DecodeAndCache(621, 8462, 24);

        public static string GetString622() => Cache[622] ?? DecodeAndCache(622, 8486, 15);

        public static string GetString623() => Cache[623] ?? DecodeAndCache(623, 8501, 6);

        public static string GetString624() => Cache[624] ?? DecodeAndCache(624, 8507, 5);

        public static string GetString625() => Cache[625] ?? DecodeAndCache(625, 8512, 6);

        public static string GetString626() => Cache[626] ?? DecodeAndCache(626, 8518, 12);

        public static string GetString627() => Cache[627] ?? DecodeAndCache(627, 8530, 18);

        public static string GetString628() => Cache[628] ?? DecodeAndCache(628, 8548, 24);

        public static string GetString629() => Cache[629] ?? DecodeAndCache(629, 8572, 22);

        public static string GetString630() => Cache[630] ?? DecodeAndCache(630, 8594, 11);

        public static string GetString631() => Cache[631] ?? DecodeAndCache(631, 8605, 19);

        public static string GetString632() => Cache[632] ?? DecodeAndCache(632, 8624, 4);

        public static string GetString633() => Cache[633] ?? DecodeAndCache(633, 8628, 15);

        public static string GetString634() => Cache[634] ?? DecodeAndCache(634, 8643, 3);

        public static string GetString635() => Cache[635] ?? DecodeAndCache(635, 8646, 9);

        public static string GetString636() => Cache[636] ?? DecodeAndCache(636, 8655, 13);

        public static string GetString637() => Cache[637] ?? DecodeAndCache(637, 8668, 3);

        public static string GetString638() => Cache[638] ?? DecodeAndCache(638, 8671, 3);

        public static string GetString639() => Cache[639] ?? DecodeAndCache(639, 8674, 22);

        /// <summary>
        /// Takes 50 positions, 8696 through 8745, one of the widest in this class. Accessor 641
        /// begins at 8746.
        /// </summary>
        public static string GetString640() => Cache[640] ?? DecodeAndCache(640, 8696, 50);

        public static string GetString641() => Cache[641] ?? DecodeAndCache(641, 8746, 12);

        public static string GetString642() => Cache[642] ?? DecodeAndCache(642, 8758, 10);

        public static string GetString643() => Cache[643] ?? DecodeAndCache(643, 8768, 16);

        /// <summary>
        /// Begins three accessors of ten positions each, 644 to 646, at 8784, 8794 and 8804.
        /// Accessor 647 starts at 8814.
        /// </summary>
        public static string GetString644() => Cache[644] ?? DecodeAndCache(644, 8784, 10);

        public static string GetString645() => Cache[645] ?? DecodeAndCache(645, 8794, 10);

        public static string GetString646() => Cache[646] ?? DecodeAndCache(646, 8804, 10);

        public static string GetString647() => Cache[647] ?? DecodeAndCache(647, 8814, 9);

        public static string GetString648() => Cache[648] ?? DecodeAndCache(648, 8823, 9);

        /// <summary>
        /// Accessors 649 to 651 take eight positions each, from 8832, 8840 and 8848. The run ends
        /// before 8856, where 652 begins.
        /// </summary>
        public static string GetString649() => Cache[649] ?? DecodeAndCache(649, 8832, 8);

        public static string GetString650() => Cache[650] ?? DecodeAndCache(650, 8840, 8);

        public static string GetString651() => Cache[651] ?? DecodeAndCache(651, 8848, 8);

        public static string GetString652() => Cache[652] ?? DecodeAndCache(652, 8856, 14);

        public static string GetString653() => Cache[653] ?? DecodeAndCache(653, 8870, 8);

        public static string GetString654() => Cache[654] ?? DecodeAndCache(654, 8878, 8);

        public static string GetString655() => Cache[655] ?? DecodeAndCache(655, 8886, 22);

        public static string GetString656() => Cache[656] ?? DecodeAndCache(656, 8908, 9);

        public static string GetString657() => Cache[657] ?? DecodeAndCache(657, 8917, 8);

        /// <summary>
        /// Takes 49 positions from 8925, covering 8925 through 8973. Accessor 659 begins at 8974.
        /// </summary>
        public static string GetString658() => Cache[658] ?? DecodeAndCache(658, 8925, 49);

        public static string GetString659() => Cache[659] ?? DecodeAndCache(659, 8974, 11);

        public static string GetString660() => Cache[660] ?? DecodeAndCache(660, 8985, 7);

        public static string GetString661() => Cache[661] ?? DecodeAndCache(661, 8992, 7);

        public static string GetString662() => Cache[662] ?? DecodeAndCache(662, 8999, 10);

        public static string GetString663() => Cache[663] ?? DecodeAndCache(663, 9009, 12);

        public static string GetString664() => Cache[664] ?? DecodeAndCache(664, 9021, 9);

        public static string GetString665() => Cache[665] ?? DecodeAndCache(665, 9030, 9);

        public static string GetString666() => Cache[666] ?? DecodeAndCache(666, 9039, 10);

        public static string GetString667() => Cache[667] ?? DecodeAndCache(667, 9049, 6);

        public static string GetString668() => Cache[668] ?? DecodeAndCache(668, 9055, 29);

        /// <summary>
        /// Carries the longest slice in this class: 73 positions from 9084 through 9156. Accessor
        /// 670 therefore starts at 9157.
        /// </summary>
        public static string GetString669() => Cache[669] ?? DecodeAndCache(669, 9084, 73);

        public static string GetString670() => Cache[670] ?? DecodeAndCache(670, 9157, 10);

        public static string GetString671() => Cache[671] ?? DecodeAndCache(671, 9167, 33);

        public static string GetString672() => Cache[672] ?? DecodeAndCache(672, 9200, 24);

        public static string GetString673() => Cache[673] ?? DecodeAndCache(673, 9224, 16);

        public static string GetString674() => Cache[674] ?? DecodeAndCache(674, 9240, 32);

        public static string GetString675() => Cache[675] ?? DecodeAndCache(675, 9272, 23);

        public static string GetString676() => Cache[676] ?? DecodeAndCache(676, 9295, 34);

        public static string GetString677() => Cache[677] ?? DecodeAndCache(677, 9329, 26);

        public static string GetString678() => Cache[678] ?? DecodeAndCache(678, 9355, 23);

        public static string GetString679() => Cache[679] ?? DecodeAndCache(679, 9378, 28);

        public static string GetString680() => Cache[680] ?? DecodeAndCache(680, 9406, 20);

        public static string GetString681() => Cache[681] ?? DecodeAndCache(681, 9426, 32);

        public static string GetString682() => Cache[682] ?? DecodeAndCache(682, 9458, 24);

        public static string GetString683() => Cache[683] ?? DecodeAndCache(683, 9482, 28);

        /// <summary>
        /// Takes 49 positions from 9510. Its end plus one, 9559, is where the 41-position slice of
        /// 685 begins.
        /// </summary>
        public static string GetString684() => Cache[684] ?? DecodeAndCache(684, 9510, 49);

        public static string GetString685() => Cache[685] ?? DecodeAndCache(685, 9559, 41);

        public static string GetString686() => Cache[686] ?? DecodeAndCache(686, 9600, 37);

        public static string GetString687() => Cache[687] ?? DecodeAndCache(687, 9637, 29);

        public static string GetString688() => Cache[688] ?? DecodeAndCache(688, 9666, 37);

        public static string GetString689() => Cache[689] ?? DecodeAndCache(689, 9703, 29);

        public static string GetString690() => Cache[690] ?? DecodeAndCache(690, 9732, 41);

        public static string GetString691() => Cache[691] ?? DecodeAndCache(691, 9773, 20);

        public static string GetString692() => Cache[692] ?? DecodeAndCache(692, 9793, 25);

        public static string GetString693() => Cache[693] ?? DecodeAndCache(693, 9818, 38);

        public static string GetString694() => Cache[694] ?? DecodeAndCache(694, 9856, 37);

        public static string GetString695() => Cache[695] ?? DecodeAndCache(695, 9893, 20);

        public static string GetString696() => Cache[696] ?? DecodeAndCache(696, 9913, 26);

        public static string GetString697() => Cache[697] ?? DecodeAndCache(697, 9939, 27);

        public static string GetString698() => Cache[698] ?? DecodeAndCache(698, 9966, 29);

        public static string GetString699() => Cache[699] ?? DecodeAndCache(699, 9995, 31);

        public static string GetString700() => Cache[700] ?? DecodeAndCache(700, 10026, 23);

        public static string GetString701() => Cache[701] ?? DecodeAndCache(701, 10049, 24);

        public static string GetString702() => Cache[702] ?? DecodeAndCache(702, 10073, 27);

        public static string GetString703() => Cache[703] ?? DecodeAndCache(703, 10100, 28);

        /// <summary>
        /// Begins four accessors of 21 positions each, 704 through 707, at 10128, 10149, 10170 and
        /// 10191. They cover 84 positions and end before 10212.
        /// </summary>
        public static string GetString704() => Cache[704] ?? DecodeAndCache(704, 10128, 21);

        public static string GetString705() => Cache[705] ?? DecodeAndCache(705, 10149, 21);

        public static string GetString706() => Cache[706] ?? DecodeAndCache(706, 10170, 21);

        public static string GetString707() => Cache[707] ?? DecodeAndCache(707, 10191, 21);

        /// <summary>
        /// Begins four accessors of 30 positions each, 708 through 711, starting at 10212. Four
        /// times 30 is 120, so accessor 712 begins at 10332.
        /// </summary>
        public static string GetString708() => Cache[708] ?? DecodeAndCache(708, 10212, 30);

        public static string GetString709() => Cache[709] ?? DecodeAndCache(709, 10242, 30);

        public static string GetString710() => Cache[710] ?? DecodeAndCache(710, 10272, 30);

        public static string GetString711() => Cache[711] ?? DecodeAndCache(711, 10302, 30);

        public static string GetString712() => Cache[712] ?? DecodeAndCache(712, 10332, 27);

        public static string GetString713() => Cache[713] ?? DecodeAndCache(713, 10359, 25);

        public static string GetString714() => Cache[714] ?? DecodeAndCache(714, 10384, 23);

        public static string GetString715() => Cache[715] ?? DecodeAndCache(715, 10407, 8);

        /// <summary>
        /// Begins four accessors of five positions each, 716 through 719, at 10415, 10420, 10425
        /// and 10430. Accessor 720 takes over at 10435.
        /// </summary>
        public static string GetString716() => Cache[716] ?? DecodeAndCache(716, 10415, 5);

        public static string GetString717() => Cache[717] ?? DecodeAndCache(717, 10420, 5);

        public static string GetString718() => Cache[718] ?? DecodeAndCache(718, 10425, 5);

        public static string GetString719() => Cache[719] ?? DecodeAndCache(719, 10430, 5);

        public static string GetString720() => Cache[720] ?? DecodeAndCache(720, 10435, 6);

        public static string GetString721() => Cache[721] ?? DecodeAndCache(721, 10441, 4);

        public static string GetString722() => Cache[722] ?? DecodeAndCache(722, 10445, 38);

        public static string GetString723() => Cache[723] ?? DecodeAndCache(723, 10483, 21);

        /// <summary>
        /// Accessors 724 and 725 each take one position, 10504 and 10505. Accessor 726 starts at
        /// 10506.
        /// </summary>
        public static string GetString724() => Cache[724] ?? DecodeAndCache(724, 10504, 1);

        public static string GetString725() => Cache[725] ?? DecodeAndCache(725, 10505, 1);

        public static string GetString726() => Cache[726] ?? DecodeAndCache(726, 10506, 11);

        public static string GetString727() => Cache[727] ?? DecodeAndCache(727, 10517, 12);

        public static string GetString728() => Cache[728] ?? DecodeAndCache(728, 10529, 12);

        public static string GetString729() => Cache[729] ?? DecodeAndCache(729, 10541, 13);

        public static string GetString730() => Cache[730] ?? DecodeAndCache(730, 10554, 12);

        public static string GetString731() => Cache[731] ?? DecodeAndCache(731, 10566, 16);

        public static string GetString732() => Cache[732] ?? DecodeAndCache(732, 10582, 14);

        public static string GetString733() => Cache[733] ?? DecodeAndCache(733, 10596, 15);

        public static string GetString734() => Cache[734] ?? DecodeAndCache(734, 10611, 13);

        public static string GetString735() => Cache[735] ?? DecodeAndCache(735, 10624, 13);

        /// <summary>
        /// Covers two positions, 10637 and 10638. The three 12-position accessors that follow start
        /// at 10639.
        /// </summary>
        public static string GetString736() => Cache[736] ?? DecodeAndCache(736, 10637, 2);

        public static string GetString737() => Cache[737] ?? DecodeAndCache(737, 10639, 12);

        public static string GetString738() => Cache[738] ?? DecodeAndCache(738, 10651, 12);

        public static string GetString739() => Cache[739] ?? DecodeAndCache(739, 10663, 12);

        public static string GetString740() => Cache[740] ?? DecodeAndCache(740, 10675, 11);

        public static string GetString741() => Cache[741] ?? DecodeAndCache(741, 10686, 10);

        public static string GetString742() => Cache[742] ?? DecodeAndCache(742, 10696, 6);

        public static string GetString743() => Cache[743] ?? DecodeAndCache(743, 10702, 4);

        public static string GetString744() => Cache[744] ?? DecodeAndCache(744, 10706, 12);

        public static string GetString745() => Cache[745] ?? DecodeAndCache(745, 10718, 23);

        public static string GetString746() => Cache[746] ?? DecodeAndCache(746, 10741, 21);

        public static string GetString747() => Cache[747] ?? DecodeAndCache(747, 10762, 5);

        public static string GetString748() => Cache[748] ?? DecodeAndCache(748, 10767, 17);

        public static string GetString749() => Cache[749] ?? DecodeAndCache(749, 10784, 5);

        /// <summary>
        /// One position, 10789, placed between 749 with five positions from 10784 and 751 starting
        /// at 10790.
        /// </summary>
        public static string GetString750() => Cache[750] ?? DecodeAndCache(750, 10789, 1);

        public static string GetString751() => Cache[751] ?? DecodeAndCache(751, 10790, 13);

        public static string GetString752() => Cache[752] ?? DecodeAndCache(752, 10803, 38);

        public static string GetString753() => Cache[753] ?? DecodeAndCache(753, 10841, 8);

        public static string GetString754() => Cache[754] ?? DecodeAndCache(754, 10849, 12);

        /// <summary>
        /// Begins three accessors of three positions each, 755 through 757, at 10861, 10864 and
        /// 10867. Accessor 758 begins at 10870.
        /// </summary>
        public static string GetString755() => Cache[755] ?? DecodeAndCache(755, 10861, 3);

        public static string GetString756() => Cache[756] ?? DecodeAndCache(756, 10864, 3);

        public static string GetString757() => Cache[757] ?? DecodeAndCache(757, 10867, 3);

        public static string GetString758() => Cache[758] ?? DecodeAndCache(758, 10870, 17);

        public static string GetString759() => Cache[759] ?? DecodeAndCache(759, 10887, 4);

        public static string GetString760() => Cache[760] ?? DecodeAndCache(760, 10891, 19);

        public static string GetString761() => Cache[761] ?? DecodeAndCache(761, 10910, 4);

        public static string GetString762() => Cache[762] ?? DecodeAndCache(762, 10914, 4);

        public static string GetString763() => Cache[763] ?? DecodeAndCache(763, 10918, 7);

        public static string GetString764() => Cache[764] ?? DecodeAndCache(764, 10925, 15);

        public static string GetString765() => Cache[765] ?? DecodeAndCache(765, 10940, 12);

        public static string GetString766() => Cache[766] ?? DecodeAndCache(766, 10952, 24);

        public static string GetString767() => Cache[767] ?? DecodeAndCache(767, 10976, 2);

        public static string GetString768() => Cache[768] ?? DecodeAndCache(768, 10978, 7);

        public static string GetString769() => Cache[769] ?? DecodeAndCache(769, 10985, 5);

        /// <summary>
        /// Begins four accessors of eight positions each, 770 through 773, at 10990, 10998, 11006
        /// and 11014. Accessor 774 starts at 11022.
        /// </summary>
        public static string GetString770() => Cache[770] ?? DecodeAndCache(770, 10990, 8);

        public static string GetString771() => Cache[771] ?? DecodeAndCache(771, 10998, 8);

        public static string GetString772() => Cache[772] ?? DecodeAndCache(772, 11006, 8);

        public static string GetString773() => Cache[773] ?? DecodeAndCache(773, 11014, 8);

        public static string GetString774() => Cache[774] ?? DecodeAndCache(774, 11022, 7);

        public static string GetString775() => Cache[775] ?? DecodeAndCache(775, 11029, 8);

        public static string GetString776() => Cache[776] ?? DecodeAndCache(776, 11037, 6);

        public static string GetString777() => Cache[777] ?? DecodeAndCache(777, 11043, 9);

        public static string GetString778() => Cache[778] ?? DecodeAndCache(778, 11052, 9);

        public static string GetString779() => Cache[779] ?? DecodeAndCache(779, 11061, 7);

        public static string GetString780() => Cache[780] ?? DecodeAndCache(780, 11068, 8);

        public static string GetString781() => Cache[781] ?? DecodeAndCache(781, 11076, 13);

        public static string GetString782() => Cache[782] ?? DecodeAndCache(782, 11089, 8);

        public static string GetString783() => Cache[783] ?? DecodeAndCache(783, 11097, 8);

        public static string GetString784() => Cache[784] ?? DecodeAndCache(784, 11105, 8);

        public static string GetString785() => Cache[785] ?? DecodeAndCache(785, 11113, 7);

        public static string GetString786() => Cache[786] ?? DecodeAndCache(786, 11120, 8);

        public static string GetString787() => Cache[787] ?? DecodeAndCache(787, 11128, 6);

        public static string GetString788() => Cache[788] ?? DecodeAndCache(788, 11134, 9);

        public static string GetString789() => Cache[789] ?? DecodeAndCache(789, 11143, 9);

        /// <summary>
        /// Begins three accessors of 15 positions each, 790 through 792, at 11152, 11167 and 11182.
        /// Accessor 793 takes over at 11197.
        /// </summary>
        public static string GetString790() => Cache[790] ?? DecodeAndCache(790, 11152, 15);

        public static string GetString791() => Cache[791] ?? DecodeAndCache(791, 11167, 15);

        public static string GetString792() => Cache[792] ?? DecodeAndCache(792, 11182, 15);

        public static string GetString793() => Cache[793] ?? DecodeAndCache(793, 11197, 14);

        public static string GetString794() => Cache[794] ?? DecodeAndCache(794, 11211, 14);

        public static string GetString795() => Cache[795] ?? DecodeAndCache(795, 11225, 18);

        public static string GetString796() => Cache[796] ?? DecodeAndCache(796, 11243, 21);

        public static string GetString797() => Cache[797] ?? DecodeAndCache(797, 11264, 14);

        public static string GetString798() => Cache[798] ?? DecodeAndCache(798, 11278, 15);

        public static string GetString799() => Cache[799] ?? DecodeAndCache(799, 11293, 15);

        public static string GetString800() => Cache[800] ?? DecodeAndCache(800, 11308, 11);

        public static string GetString801() => Cache[801] ?? DecodeAndCache(801, 11319, 22);

        public static string GetString802() => Cache[802] ?? DecodeAndCache(802, 11341, 16);

        public static string GetString803() => Cache[803] ?? DecodeAndCache(803, 11357, 26);

        public static string GetString804() => Cache[804] ?? DecodeAndCache(804, 11383, 29);

        public static string GetString805() => Cache[805] ?? DecodeAndCache(805, 11412, 13);

        /// <summary>
        /// Begins four accessors of 17 positions each, 806 through 809, from 11425 in steps of 17.
        /// Accessor 810 starts at 11493.
        /// </summary>
        public static string GetString806() => Cache[806] ?? DecodeAndCache(806, 11425, 17);

        public static string GetString807() => Cache[807] ?? DecodeAndCache(807, 11442, 17);

        public static string GetString808() => Cache[808] ?? DecodeAndCache(808, 11459, 17);

        public static string GetString809() => Cache[809] ?? DecodeAndCache(809, 11476, 17);

        public static string GetString810() => Cache[810] ?? DecodeAndCache(810, 11493, 16);

        public static string GetString811() => Cache[811] ?? DecodeAndCache(811, 11509, 15);

        public static string GetString812() => Cache[812] ?? DecodeAndCache(812, 11524, 16);

        public static string GetString813() => Cache[813] ?? DecodeAndCache(813, 11540, 16);

        public static string GetString814() => Cache[814] ?? DecodeAndCache(814, 11556, 17);

        public static string GetString815() => Cache[815] ?? DecodeAndCache(815, 11573, 17);

        public static string GetString816() => Cache[816] ?? DecodeAndCache(816, 11590, 14);

        public static string GetString817() => Cache[817] ?? DecodeAndCache(817, 11604, 14);

        /// <summary>
        /// Takes 30 positions from 11618 and ends at 11647. The four-position slice of 819 begins
        /// at 11648.
        /// </summary>
        public static string GetString818() => Cache[818] ?? DecodeAndCache(818, 11618, 30);

        public static string GetString819() => Cache[819] ?? DecodeAndCache(819, 11648, 4);

        /// <summary>
        /// Takes 33 positions from 11652 through 11684. Accessor 821 begins at 11685 with a count
        /// of three.
        /// </summary>
        public static string GetString820() => Cache[820] ?? DecodeAndCache(820, 11652, 33);

        public static string GetString821() => Cache[821] ?? DecodeAndCache(821, 11685, 3);

        public static string GetString822() => Cache[822] ?? DecodeAndCache(822, 11688, 4);

        public static string GetString823() => Cache[823] ?? DecodeAndCache(823, 11692, 15);

        public static string GetString824() => Cache[824] ?? DecodeAndCache(824, 11707, 31);

        public static string GetString825() => Cache[825] ?? DecodeAndCache(825, 11738, 6);

        public static string GetString826() => Cache[826] ?? DecodeAndCache(826, 11744, 18);

        public static string GetString827() => Cache[827] ?? DecodeAndCache(827, 11762, 2);

        public static string GetString828() => Cache[828] ?? DecodeAndCache(828, 11764, 25);

        public static string GetString829() => Cache[829] ?? DecodeAndCache(829, 11789, 13);

        public static string GetString830() => Cache[830] ?? DecodeAndCache(830, 11802, 8);

        /// <summary>
        /// Closes the run: eight positions from 11810 reach 11817, so the whole class covers 5879
        /// through 11817, which is 5939 positions. The first position past this slice is 11818.
        /// </summary>
        public static string GetString831() => Cache[831] ?? DecodeAndCache(831, 11810, 8);
    }
}
