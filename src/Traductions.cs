/*
 * Stores every user-facing string of the mod, one array per key with one slot per game language,
 * and turns a key into the text for the game's current language or for a given one. Texte looks up
 * the key's array, finds the language's position in Langues and falls back to the English slot
 * when the language is unlisted, the slot is missing or the slot is null. Format passes that text
 * through string.Format with the CultureInfo that Culture picks from the same position in
 * Cultures. The current language comes from LangueDuJeu, which reads the saved preference until
 * the game's Localization singleton is built. From then on it asks Localization and records that
 * switch in a static flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace PickupRules
{
    /// <summary>
    /// The mod's texts in the game's languages: the board piece, its hover
    /// text, its menu and the log lines.
    ///
    /// <para>The languages are the game's own names rather than codes, because
    /// the game keeps its language as a name. A language without a text, such
    /// as Abenaki, shows the English one.</para>
    /// </summary>
    internal static class Traductions
    {
        /// <summary>
        /// Position in this array is the index into every Textes array and into Cultures, so the
        /// three must stay aligned: entry 2, French, picks the third string of each key and fr-FR.
        /// Names are matched by exact, case-sensitive equality against what LangueDuJeu returns. A
        /// language appended at the end works at once, because shorter Textes arrays fall back to
        /// English. Inserting one in the middle would shift every later translation and culture by
        /// one slot.
        /// </summary>
        internal static readonly string[] Langues = {
            "English", "Swedish", "French", "Italian", "German", "Spanish", "Russian",
            "Romanian", "Bulgarian", "Macedonian", "Finnish", "Danish", "Norwegian",
            "Icelandic", "Turkish", "Lithuanian", "Czech", "Hungarian", "Slovak",
            "Polish", "Dutch", "Portuguese_European", "Portuguese_Brazilian", "Chinese",
            "Chinese_Trad", "Japanese", "Korean", "Hindi", "Thai", "Abenaki", "Croatian",
            "Georgian", "Greek", "Serbian", "Ukrainian", "Latvian"
        };

        /// <summary>The CultureInfo used for each language.</summary>
        private static readonly string[] Cultures = {
            "en-US", "sv-SE", "fr-FR", "it-IT", "de-DE", "es-ES", "ru-RU",
            "ro-RO", "bg-BG", "mk-MK", "fi-FI", "da-DK", "nb-NO",
            "is-IS", "tr-TR", "lt-LT", "cs-CZ", "hu-HU", "sk-SK",
            "pl-PL", "nl-NL", "pt-PT", "pt-BR", "zh-CN",
            "zh-TW", "ja-JP", "ko-KR", "hi-IN", "th-TH", "en-US", "hr-HR",
            "ka-GE", "el-GR", "sr-Latn-RS", "uk-UA", "lv-LV"
        };

        /// <summary>
        /// Maps a text key to its translations, which Texte reads through the language's index in
        /// Langues. A null slot, as every Abenaki entry and most log entries are, makes Texte
        /// return the English slot, so only English must be filled for a key to work. Strings
        /// holding {0} or {1} are composite formats meant for Format, and journal_charge needs two
        /// values. A key not listed here comes back unchanged from Texte, so a misspelled key
        /// appears on screen as the key itself.
        /// </summary>
        internal static readonly Dictionary<string, string[]> Textes =
            new Dictionary<string, string[]>
        {
            // ----- Piece -----
            { "nom", new[] {
                "Pickup board",                   // English
                "Upplockningstavla",              // Swedish
                "Tableau de ramassage",           // French
                "Bacheca di raccolta",            // Italian
                "Aufsammeltafel",                 // German
                "Tablón de recogida",             // Spanish
                "Доска подбора",                  // Russian
                "Panou de colectare",             // Romanian
                "Табло за събиране",              // Bulgarian
                "Табла за собирање",              // Macedonian
                "Keruutaulu",                     // Finnish
                "Opsamlingstavle",                // Danish
                "Plukketavle",                    // Norwegian
                "Söfnunartafla",                  // Icelandic
                "Toplama panosu",                 // Turkish
                "Rinkimo lenta",                  // Lithuanian
                "Sběrná tabule",                  // Czech
                "Gyűjtőtábla",                    // Hungarian
                "Zberná tabuľa",                  // Slovak
                "Tablica zbierania",              // Polish
                "Opraapbord",                     // Dutch
                "Quadro de recolha",              // Portuguese_European
                "Quadro de coleta",               // Portuguese_Brazilian
                "拾取告示牌",                      // Chinese
                "拾取告示牌",                      // Chinese_Trad
                "拾得ルール掲示板",               // Japanese
                "줍기 게시판",                     // Korean
                "उठाने का बोर्ड",                  // Hindi
                "ป้ายเก็บของ",                     // Thai
                null,                             // Abenaki
                "Ploča za skupljanje",            // Croatian
                "აკრეფის დაფა",                   // Georgian
                "Πίνακας συλλογής",                // Greek
                "Tabla za skupljanje",            // Serbian
                "Дошка підбирання",               // Ukrainian
                "Savākšanas dēlis"                // Latvian
            } },
            { "desc", new[] {
                "Sets which items are picked up automatically around it: by players walking past, and by chests that pull items from the ground (OttoStash). Press E on it to choose item by item, for instance to leave eggs on the ground.",
                "Bestämmer vilka föremål som plockas upp automatiskt runt den: av spelare som går förbi och av kistor som drar till sig föremål från marken (OttoStash). Tryck E på den för att välja föremål för föremål, till exempel för att lämna ägg på marken.",
                "Règle quels objets sont ramassés automatiquement autour de lui : par les joueurs qui passent, et par les coffres qui aspirent les objets au sol (OttoStash). Appuie sur E pour choisir objet par objet, par exemple laisser les œufs au sol.",
                "Stabilisce quali oggetti vengono raccolti automaticamente nei dintorni: dai giocatori che passano e dagli scrigni che attirano gli oggetti da terra (OttoStash). Premi E su di essa per scegliere oggetto per oggetto, ad esempio per lasciare le uova a terra.",
                "Legt fest, welche Gegenstände in ihrer Umgebung automatisch aufgesammelt werden: von Spielern, die vorbeigehen, und von Truhen, die Gegenstände vom Boden anziehen (OttoStash). Drücke E an ihr, um Gegenstand für Gegenstand zu wählen, zum Beispiel um Eier auf dem Boden liegen zu lassen.",
                "Decide qué objetos se recogen automáticamente a su alrededor: los jugadores que pasan y los cofres que atraen objetos del suelo (OttoStash). Pulsa E sobre él para elegir objeto por objeto, por ejemplo para dejar los huevos en el suelo.",
                "Определяет, какие предметы подбираются автоматически вокруг неё: игроками, проходящими мимо, и сундуками, притягивающими предметы с земли (OttoStash). Нажмите E на ней, чтобы выбрать предмет за предметом, например, оставлять яйца на земле.",
                "Stabilește ce obiecte sunt colectate automat în jurul lui: de jucătorii care trec pe acolo și de cuferele care atrag obiectele de pe jos (OttoStash). Apasă E pe el ca să alegi obiect cu obiect, de exemplu ca să lași ouăle pe jos.",
                "Определя кои предмети се събират автоматично около него: от играчите, които минават, и от сандъците, които привличат предмети от земята (OttoStash). Натисни E върху него, за да избереш предмет по предмет, например да оставяш яйцата на земята.",
                "Одредува кои предмети автоматски се собираат околу неа: од играчите што минуваат и од ковчезите што ги привлекуваат предметите од земјата (OttoStash). Притисни E на неа за да избираш предмет по предмет, на пример за да ги оставиш јајцата на земја.",
                "Määrää, mitkä esineet kerätään automaattisesti sen ympäriltä: ohi kulkevat pelaajat ja maasta esineitä imevät arkut (OttoStash). Paina taulussa E valitaksesi esine kerrallaan, esimerkiksi jättääksesi munat maahan.",
                "Bestemmer, hvilke genstande der samles automatisk op omkring den: af spillere, der går forbi, og af kister, der trækker genstande til sig fra jorden (OttoStash). Tryk E på den for at vælge genstand for genstand, for eksempel for at lade æg ligge på jorden.",
                "Bestemmer hvilke gjenstander som plukkes opp automatisk rundt den: av spillere som går forbi, og av kister som trekker til seg gjenstander fra bakken (OttoStash). Trykk E på den for å velge gjenstand for gjenstand, for eksempel for å la egg ligge på bakken.",
                "Ræður hvaða hlutir eru teknir upp sjálfkrafa í kringum hana: af spilurum sem ganga hjá og af kistum sem draga til sín hluti af jörðinni (OttoStash). Ýttu á E á henni til að velja hlut fyrir hlut, til dæmis til að skilja egg eftir á jörðinni.",
                "Çevresinde hangi eşyaların otomatik olarak toplanacağını belirler: yanından geçen oyuncular ve yerdeki eşyaları çeken sandıklar tarafından (OttoStash). Eşya eşya seçmek için üzerinde E'ye bas; örneğin yumurtaları yerde bırakmak için.",
                "Nustato, kurie daiktai aplink ją renkami automatiškai: pro šalį einančių žaidėjų ir skrynių, traukiančių daiktus nuo žemės (OttoStash). Paspausk ant jos E, kad pasirinktum daiktą po daikto, pavyzdžiui, kad kiaušiniai liktų ant žemės.",
                "Určuje, které předměty se v jejím okolí sbírají automaticky: hráči, kteří jdou kolem, a truhlami, které přitahují předměty ze země (OttoStash). Stiskni na ní E a vyber předmět po předmětu, například aby vejce zůstala ležet na zemi.",
                "Meghatározza, mely tárgyakat szedik fel automatikusan körülötte: az arra járó játékosok és a tárgyakat a földről magukhoz vonzó ládák (OttoStash). Nyomd meg rajta az E-t, hogy tárgyanként válassz, például hogy a tojások a földön maradjanak.",
                "Určuje, ktoré predmety sa v jej okolí zbierajú automaticky: hráčmi, ktorí idú okolo, a truhlicami, ktoré priťahujú predmety zo zeme (OttoStash). Stlač na nej E a vyber predmet po predmete, napríklad aby vajcia zostali ležať na zemi.",
                "Określa, które przedmioty są zbierane automatycznie wokół niej: przez przechodzących graczy i przez skrzynie, które przyciągają przedmioty z ziemi (OttoStash). Naciśnij na niej E, aby wybierać przedmiot po przedmiocie, na przykład by zostawiać jajka na ziemi.",
                "Bepaalt welke voorwerpen er in de buurt automatisch worden opgeraapt: door spelers die voorbijlopen en door kisten die voorwerpen van de grond aantrekken (OttoStash). Druk er op E om voorwerp voor voorwerp te kiezen, bijvoorbeeld om eieren op de grond te laten liggen.",
                "Define que objetos são apanhados automaticamente à sua volta: pelos jogadores que passam e pelos baús que atraem objetos do chão (OttoStash). Prime E nele para escolher objeto a objeto, por exemplo para deixar os ovos no chão.",
                "Define quais itens são coletados automaticamente ao redor dele: pelos jogadores que passam e pelos baús que puxam itens do chão (OttoStash). Aperte E nele para escolher item por item, por exemplo para deixar os ovos no chão.",
                "决定它周围哪些物品会被自动拾取：路过的玩家，以及从地上吸取物品的箱子（OttoStash）。对着它按 E 可以逐个物品进行选择，例如让鸡蛋留在地上。",
                "決定它周圍哪些物品會被自動拾取：路過的玩家，以及從地上吸取物品的箱子（OttoStash）。對著它按 E 可以逐個物品進行選擇，例如讓雞蛋留在地上。",
                "周囲で自動的に拾われるアイテムを決めます。対象は通りがかったプレイヤーと、地面のアイテムを吸い寄せるチェスト（OttoStash）です。掲示板に向かってEを押すと、アイテムごとに選べます。たとえば卵を地面に残しておけます。",
                "주변에서 어떤 아이템을 자동으로 주울지 정합니다. 지나가는 플레이어와 땅에서 아이템을 끌어당기는 상자(OttoStash)에 적용됩니다. 게시판에서 E를 눌러 아이템별로 선택하세요. 예를 들어 달걀을 땅에 남겨 둘 수 있습니다.",
                "तय करता है कि इसके आस-पास कौन-सी चीज़ें अपने-आप उठाई जाएँ: पास से गुज़रते खिलाड़ियों द्वारा, और ज़मीन से चीज़ें खींचने वाले संदूकों द्वारा (OttoStash)। हर चीज़ अलग से चुनने के लिए इस पर E दबाएँ, जैसे अंडे ज़मीन पर ही छोड़ने के लिए।",
                "กำหนดว่าสิ่งของใดรอบๆ ป้ายจะถูกเก็บอัตโนมัติ: โดยผู้เล่นที่เดินผ่าน และโดยหีบที่ดูดสิ่งของจากพื้น (OttoStash) กด E ที่ป้ายเพื่อเลือกทีละอย่าง เช่น ปล่อยไข่ไว้บนพื้น",
                null,                             // Abenaki
                "Određuje koji se predmeti oko nje automatski skupljaju: igrači koji prolaze i škrinje koje privlače predmete s tla (OttoStash). Pritisni E na njoj da biraš predmet po predmet, na primjer da jaja ostanu na tlu.",
                "განსაზღვრავს, რომელი ნივთები აიკრიფება ავტომატურად მის გარშემო: გამვლელი მოთამაშეების მიერ და სკივრების მიერ, რომლებიც მიწიდან ნივთებს იზიდავენ (OttoStash). დააჭირე E-ს დაფაზე, რომ ნივთ-ნივთ აირჩიო, მაგალითად, კვერცხები მიწაზე დატოვო.",
                "Ορίζει ποια αντικείμενα μαζεύονται αυτόματα γύρω του: από τους παίκτες που περνούν και από τα σεντούκια που τραβούν αντικείμενα από το έδαφος (OttoStash). Πάτησε E πάνω του για να διαλέξεις αντικείμενο προς αντικείμενο, για παράδειγμα να αφήνεις τα αυγά στο έδαφος.",
                "Određuje koji se predmeti oko nje automatski skupljaju: igrači koji prolaze i kovčezi koji privlače predmete sa zemlje (OttoStash). Pritisni E na njoj da biraš predmet po predmet, na primer da jaja ostanu na zemlji.",
                "Визначає, які предмети автоматично підбираються навколо неї: гравцями, що проходять повз, і скринями, які притягують предмети з землі (OttoStash). Натисни на ній E, щоб вибирати предмет за предметом, наприклад, залишати яйця на землі.",
                "Nosaka, kuri priekšmeti ap to tiek savākti automātiski: garām ejošie spēlētāji un lādes, kas pievelk priekšmetus no zemes (OttoStash). Nospied uz tā E, lai izvēlētos priekšmetu pa priekšmetam, piemēram, lai olas paliktu uz zemes."
            } },

            // ----- Hover text -----
            { "survol_regler", new[] {
                "Set automatic pickup",                     // English
                "Ställ in automatisk upplockning",          // Swedish
                "Régler le ramassage automatique",          // French
                "Imposta la raccolta automatica",           // Italian
                "Automatisches Aufsammeln einstellen",      // German
                "Ajustar la recogida automática",           // Spanish
                "Настроить автоподбор",                     // Russian
                "Setează colectarea automată",              // Romanian
                "Настрой автоматичното събиране",           // Bulgarian
                "Постави автоматско собирање",              // Macedonian
                "Säädä automaattista keruuta",              // Finnish
                "Indstil automatisk opsamling",             // Danish
                "Still inn automatisk plukking",            // Norwegian
                "Stilla sjálfvirka söfnun",                 // Icelandic
                "Otomatik toplamayı ayarla",                // Turkish
                "Nustatyti automatinį rinkimą",             // Lithuanian
                "Nastavit automatický sběr",                // Czech
                "Automatikus felvétel beállítása",          // Hungarian
                "Nastaviť automatický zber",                // Slovak
                "Ustaw automatyczne zbieranie",             // Polish
                "Automatisch oprapen instellen",            // Dutch
                "Definir a recolha automática",             // Portuguese_European
                "Ajustar a coleta automática",              // Portuguese_Brazilian
                "设置自动拾取",                              // Chinese
                "設定自動拾取",                              // Chinese_Trad
                "自動拾得を設定",                            // Japanese
                "자동 줍기 설정",                             // Korean
                "अपने-आप उठाना सेट करें",                     // Hindi
                "ตั้งค่าการเก็บอัตโนมัติ",                        // Thai
                null,                                       // Abenaki
                "Postavi automatsko skupljanje",            // Croatian
                "ავტომატური აკრეფის მორგება",                // Georgian
                "Ρύθμιση αυτόματης συλλογής",               // Greek
                "Podesi automatsko skupljanje",             // Serbian
                "Налаштувати автопідбирання",               // Ukrainian
                "Iestatīt automātisko savākšanu"            // Latvian
            } },
            { "survol_zone", new[] {
                "Area: {0} m",                    // English
                "Område: {0} m",                  // Swedish
                "Zone : {0} m",                   // French
                "Area: {0} m",                    // Italian
                "Bereich: {0} m",                 // German
                "Zona: {0} m",                    // Spanish
                "Зона: {0} м",                    // Russian
                "Zonă: {0} m",                    // Romanian
                "Зона: {0} м",                    // Bulgarian
                "Зона: {0} м",                    // Macedonian
                "Alue: {0} m",                    // Finnish
                "Område: {0} m",                  // Danish
                "Område: {0} m",                  // Norwegian
                "Svæði: {0} m",                   // Icelandic
                "Alan: {0} m",                    // Turkish
                "Zona: {0} m",                    // Lithuanian
                "Oblast: {0} m",                  // Czech
                "Terület: {0} m",                 // Hungarian
                "Oblasť: {0} m",                  // Slovak
                "Obszar: {0} m",                  // Polish
                "Gebied: {0} m",                  // Dutch
                "Zona: {0} m",                    // Portuguese_European
                "Área: {0} m",                    // Portuguese_Brazilian
                "范围：{0} 米",                    // Chinese
                "範圍：{0} 公尺",                  // Chinese_Trad
                "範囲：{0} m",                     // Japanese
                "범위: {0}m",                      // Korean
                "क्षेत्र: {0} मी",                   // Hindi
                "พื้นที่: {0} ม.",                   // Thai
                null,                             // Abenaki
                "Područje: {0} m",                // Croatian
                "ზონა: {0} მ",                    // Georgian
                "Περιοχή: {0} μ.",                // Greek
                "Oblast: {0} m",                  // Serbian
                "Зона: {0} м",                    // Ukrainian
                "Zona: {0} m"                     // Latvian
            } },
            { "survol_aucune", new[] {
                "No rule: everything is picked up as usual.",                    // English
                "Ingen regel: allt plockas upp som vanligt.",                    // Swedish
                "Aucune règle : tout est ramassé comme d'habitude.",             // French
                "Nessuna regola: tutto viene raccolto come al solito.",          // Italian
                "Keine Regel: Alles wird wie gewohnt aufgesammelt.",             // German
                "Ninguna regla: todo se recoge como siempre.",                   // Spanish
                "Нет правил: всё подбирается как обычно.",                       // Russian
                "Nicio regulă: totul se colectează ca de obicei.",               // Romanian
                "Няма правила: всичко се събира както обикновено.",              // Bulgarian
                "Нема правила: сè се собира како обично.",                       // Macedonian
                "Ei sääntöjä: kaikki kerätään tavalliseen tapaan.",              // Finnish
                "Ingen regel: alt samles op som sædvanligt.",                    // Danish
                "Ingen regel: alt plukkes opp som vanlig.",                      // Norwegian
                "Engin regla: allt er tekið upp eins og venjulega.",             // Icelandic
                "Kural yok: her şey her zamanki gibi toplanır.",                 // Turkish
                "Taisyklių nėra: viskas renkama kaip įprasta.",                  // Lithuanian
                "Žádné pravidlo: vše se sbírá jako obvykle.",                    // Czech
                "Nincs szabály: minden a szokásos módon felvehető.",             // Hungarian
                "Žiadne pravidlo: všetko sa zbiera ako zvyčajne.",               // Slovak
                "Brak reguł: wszystko jest zbierane jak zwykle.",                // Polish
                "Geen regel: alles wordt zoals gewoonlijk opgeraapt.",           // Dutch
                "Nenhuma regra: tudo é apanhado como de costume.",               // Portuguese_European
                "Nenhuma regra: tudo é coletado como sempre.",                   // Portuguese_Brazilian
                "没有规则：一切照常拾取。",                                        // Chinese
                "沒有規則：一切照常拾取。",                                        // Chinese_Trad
                "ルールなし：すべていつも通り拾われます。",                          // Japanese
                "규칙 없음: 모든 것을 평소처럼 줍습니다.",                           // Korean
                "कोई नियम नहीं: सब कुछ हमेशा की तरह उठाया जाता है।",                  // Hindi
                "ไม่มีกฎ: ทุกอย่างถูกเก็บตามปกติ",                                   // Thai
                null,                                                           // Abenaki
                "Nema pravila: sve se skuplja kao inače.",                       // Croatian
                "წესი არ არის: ყველაფერი ჩვეულებრივად აიკრიფება.",                 // Georgian
                "Κανένας κανόνας: όλα μαζεύονται όπως συνήθως.",                 // Greek
                "Nema pravila: sve se skuplja kao i obično.",                    // Serbian
                "Немає правил: усе підбирається як завжди.",                     // Ukrainian
                "Nav noteikumu: viss tiek savākts kā parasti."                   // Latvian
            } },
            { "survol_jamais", new[] {
                "Left on the ground: {0}",            // English
                "Lämnas på marken: {0}",              // Swedish
                "Laissés au sol : {0}",               // French
                "Lasciati a terra: {0}",              // Italian
                "Bleiben liegen: {0}",                // German
                "Se quedan en el suelo: {0}",         // Spanish
                "Остаются на земле: {0}",             // Russian
                "Lăsate pe jos: {0}",                 // Romanian
                "Остават на земята: {0}",             // Bulgarian
                "Остануваат на земја: {0}",           // Macedonian
                "Jätetään maahan: {0}",               // Finnish
                "Bliver liggende: {0}",               // Danish
                "Blir liggende: {0}",                 // Norwegian
                "Skilið eftir á jörðinni: {0}",       // Icelandic
                "Yerde bırakılanlar: {0}",            // Turkish
                "Paliekami ant žemės: {0}",           // Lithuanian
                "Zůstávají na zemi: {0}",             // Czech
                "A földön maradnak: {0}",             // Hungarian
                "Zostávajú na zemi: {0}",             // Slovak
                "Zostają na ziemi: {0}",              // Polish
                "Blijven liggen: {0}",                // Dutch
                "Ficam no chão: {0}",                 // Portuguese_European
                "Ficam no chão: {0}",                 // Portuguese_Brazilian
                "留在地上：{0}",                       // Chinese
                "留在地上：{0}",                       // Chinese_Trad
                "地面に残す：{0}",                     // Japanese
                "땅에 남김: {0}",                      // Korean
                "ज़मीन पर छोड़े जाते हैं: {0}",           // Hindi
                "ปล่อยไว้บนพื้น: {0}",                   // Thai
                null,                                 // Abenaki
                "Ostaju na tlu: {0}",                 // Croatian
                "რჩება მიწაზე: {0}",                  // Georgian
                "Μένουν στο έδαφος: {0}",             // Greek
                "Ostaju na zemlji: {0}",              // Serbian
                "Залишаються на землі: {0}",          // Ukrainian
                "Paliek uz zemes: {0}"                // Latvian
            } },
            { "survol_toujours", new[] {
                "Always picked up: {0}",              // English
                "Plockas alltid upp: {0}",            // Swedish
                "Toujours ramassés : {0}",            // French
                "Sempre raccolti: {0}",               // Italian
                "Immer aufgesammelt: {0}",            // German
                "Siempre recogidos: {0}",             // Spanish
                "Всегда подбираются: {0}",            // Russian
                "Colectate mereu: {0}",               // Romanian
                "Винаги се събират: {0}",             // Bulgarian
                "Секогаш се собираат: {0}",           // Macedonian
                "Kerätään aina: {0}",                 // Finnish
                "Samles altid op: {0}",               // Danish
                "Plukkes alltid opp: {0}",            // Norwegian
                "Alltaf tekið upp: {0}",              // Icelandic
                "Her zaman toplananlar: {0}",         // Turkish
                "Visada renkami: {0}",                // Lithuanian
                "Vždy sbírané: {0}",                  // Czech
                "Mindig felvett: {0}",                // Hungarian
                "Vždy zbierané: {0}",                 // Slovak
                "Zawsze zbierane: {0}",               // Polish
                "Altijd opgeraapt: {0}",              // Dutch
                "Sempre apanhados: {0}",              // Portuguese_European
                "Sempre coletados: {0}",              // Portuguese_Brazilian
                "总是拾取：{0}",                       // Chinese
                "總是拾取：{0}",                       // Chinese_Trad
                "常に拾う：{0}",                       // Japanese
                "항상 주움: {0}",                      // Korean
                "हमेशा उठाए जाते हैं: {0}",              // Hindi
                "เก็บเสมอ: {0}",                       // Thai
                null,                                 // Abenaki
                "Uvijek se skupljaju: {0}",           // Croatian
                "ყოველთვის აიკრიფება: {0}",           // Georgian
                "Μαζεύονται πάντα: {0}",              // Greek
                "Uvek se skupljaju: {0}",             // Serbian
                "Завжди підбираються: {0}",           // Ukrainian
                "Vienmēr savākti: {0}"                // Latvian
            } },

            // ----- Board sign -----
            { "tableau_titre", new[] {
                "PICKUP",                         // English
                "UPPLOCKNING",                    // Swedish
                "RAMASSAGE",                      // French
                "RACCOLTA",                       // Italian
                "AUFSAMMELN",                     // German
                "RECOGIDA",                       // Spanish
                "ПОДБОР",                         // Russian
                "COLECTARE",                      // Romanian
                "СЪБИРАНЕ",                       // Bulgarian
                "СОБИРАЊЕ",                       // Macedonian
                "KERUU",                          // Finnish
                "OPSAMLING",                      // Danish
                "PLUKKING",                       // Norwegian
                "SÖFNUN",                         // Icelandic
                "TOPLAMA",                        // Turkish
                "RINKIMAS",                       // Lithuanian
                "SBĚR",                           // Czech
                "FELVÉTEL",                       // Hungarian
                "ZBER",                           // Slovak
                "ZBIERANIE",                      // Polish
                "OPRAPEN",                        // Dutch
                "RECOLHA",                        // Portuguese_European
                "COLETA",                         // Portuguese_Brazilian
                "拾取",                            // Chinese
                "拾取",                            // Chinese_Trad
                "拾得",                            // Japanese
                "줍기",                            // Korean
                "उठाना",                           // Hindi
                "เก็บของ",                          // Thai
                null,                             // Abenaki
                "SKUPLJANJE",                     // Croatian
                "აკრეფა",                         // Georgian
                "ΣΥΛΛΟΓΗ",                        // Greek
                "SKUPLJANJE",                     // Serbian
                "ПІДБИРАННЯ",                     // Ukrainian
                "SAVĀKŠANA"                       // Latvian
            } },
            { "tableau_jamais", new[] {
                "Left on the ground",             // English
                "Lämnas på marken",               // Swedish
                "Laissés au sol",                 // French
                "Lasciati a terra",               // Italian
                "Bleiben liegen",                 // German
                "Se quedan en el suelo",          // Spanish
                "Остаются на земле",              // Russian
                "Lăsate pe jos",                  // Romanian
                "Остават на земята",              // Bulgarian
                "Остануваат на земја",            // Macedonian
                "Jätetään maahan",                // Finnish
                "Bliver liggende",                // Danish
                "Blir liggende",                  // Norwegian
                "Skilið eftir á jörðinni",        // Icelandic
                "Yerde bırakılanlar",             // Turkish
                "Paliekami ant žemės",            // Lithuanian
                "Zůstávají na zemi",              // Czech
                "A földön maradnak",              // Hungarian
                "Zostávajú na zemi",              // Slovak
                "Zostają na ziemi",               // Polish
                "Blijven liggen",                 // Dutch
                "Ficam no chão",                  // Portuguese_European
                "Ficam no chão",                  // Portuguese_Brazilian
                "留在地上",                        // Chinese
                "留在地上",                        // Chinese_Trad
                "地面に残す",                      // Japanese
                "땅에 남김",                       // Korean
                "ज़मीन पर छोड़े जाते हैं",            // Hindi
                "ปล่อยไว้บนพื้น",                    // Thai
                null,                             // Abenaki
                "Ostaju na tlu",                  // Croatian
                "რჩება მიწაზე",                   // Georgian
                "Μένουν στο έδαφος",              // Greek
                "Ostaju na zemlji",               // Serbian
                "Залишаються на землі",           // Ukrainian
                "Paliek uz zemes"                 // Latvian
            } },
            { "tableau_toujours", new[] {
                "Always picked up",               // English
                "Plockas alltid upp",             // Swedish
                "Toujours ramassés",              // French
                "Sempre raccolti",                // Italian
                "Immer aufgesammelt",             // German
                "Siempre recogidos",              // Spanish
                "Всегда подбираются",             // Russian
                "Colectate mereu",                // Romanian
                "Винаги се събират",              // Bulgarian
                "Секогаш се собираат",            // Macedonian
                "Kerätään aina",                  // Finnish
                "Samles altid op",                // Danish
                "Plukkes alltid opp",             // Norwegian
                "Alltaf tekið upp",               // Icelandic
                "Her zaman toplananlar",          // Turkish
                "Visada renkami",                 // Lithuanian
                "Vždy sbírané",                   // Czech
                "Mindig felvett",                 // Hungarian
                "Vždy zbierané",                  // Slovak
                "Zawsze zbierane",                // Polish
                "Altijd opgeraapt",               // Dutch
                "Sempre apanhados",               // Portuguese_European
                "Sempre coletados",               // Portuguese_Brazilian
                "总是拾取",                        // Chinese
                "總是拾取",                        // Chinese_Trad
                "常に拾う",                        // Japanese
                "항상 주움",                       // Korean
                "हमेशा उठाए जाते हैं",               // Hindi
                "เก็บเสมอ",                        // Thai
                null,                             // Abenaki
                "Uvijek se skupljaju",            // Croatian
                "ყოველთვის აიკრიფება",            // Georgian
                "Μαζεύονται πάντα",               // Greek
                "Uvek se skupljaju",              // Serbian
                "Завжди підбираються",            // Ukrainian
                "Vienmēr savākti"                 // Latvian
            } },
            { "tableau_aucune", new[] {
                "Everything as usual",            // English
                "Allt som vanligt",               // Swedish
                "Tout comme d'habitude",          // French
                "Tutto come al solito",           // Italian
                "Alles wie gewohnt",              // German
                "Todo como siempre",              // Spanish
                "Всё как обычно",                 // Russian
                "Totul ca de obicei",             // Romanian
                "Всичко както обикновено",        // Bulgarian
                "Сè како обично",                 // Macedonian
                "Kaikki tavalliseen tapaan",      // Finnish
                "Alt som sædvanligt",             // Danish
                "Alt som vanlig",                 // Norwegian
                "Allt eins og venjulega",         // Icelandic
                "Her şey her zamanki gibi",       // Turkish
                "Viskas kaip įprasta",            // Lithuanian
                "Vše jako obvykle",               // Czech
                "Minden a szokásos",              // Hungarian
                "Všetko ako zvyčajne",            // Slovak
                "Wszystko jak zwykle",            // Polish
                "Alles zoals gewoonlijk",         // Dutch
                "Tudo como de costume",           // Portuguese_European
                "Tudo como sempre",               // Portuguese_Brazilian
                "一切照常",                        // Chinese
                "一切照常",                        // Chinese_Trad
                "すべていつも通り",                 // Japanese
                "모두 평소대로",                    // Korean
                "सब कुछ हमेशा की तरह",              // Hindi
                "ทุกอย่างตามปกติ",                   // Thai
                null,                             // Abenaki
                "Sve kao inače",                  // Croatian
                "ყველაფერი ჩვეულებრივად",          // Georgian
                "Όλα όπως συνήθως",               // Greek
                "Sve kao i obično",               // Serbian
                "Усе як завжди",                  // Ukrainian
                "Viss kā parasti"                 // Latvian
            } },

            // ----- Menu -----
            { "menu_titre", new[] {
                "AUTOMATIC PICKUP",               // English
                "AUTOMATISK UPPLOCKNING",         // Swedish
                "RAMASSAGE AUTOMATIQUE",          // French
                "RACCOLTA AUTOMATICA",            // Italian
                "AUTOMATISCHES AUFSAMMELN",       // German
                "RECOGIDA AUTOMÁTICA",            // Spanish
                "АВТОМАТИЧЕСКИЙ ПОДБОР",          // Russian
                "COLECTARE AUTOMATĂ",             // Romanian
                "АВТОМАТИЧНО СЪБИРАНЕ",           // Bulgarian
                "АВТОМАТСКО СОБИРАЊЕ",            // Macedonian
                "AUTOMAATTINEN KERUU",            // Finnish
                "AUTOMATISK OPSAMLING",           // Danish
                "AUTOMATISK PLUKKING",            // Norwegian
                "SJÁLFVIRK SÖFNUN",               // Icelandic
                "OTOMATİK TOPLAMA",               // Turkish
                "AUTOMATINIS RINKIMAS",           // Lithuanian
                "AUTOMATICKÝ SBĚR",               // Czech
                "AUTOMATIKUS FELVÉTEL",           // Hungarian
                "AUTOMATICKÝ ZBER",               // Slovak
                "AUTOMATYCZNE ZBIERANIE",         // Polish
                "AUTOMATISCH OPRAPEN",            // Dutch
                "RECOLHA AUTOMÁTICA",             // Portuguese_European
                "COLETA AUTOMÁTICA",              // Portuguese_Brazilian
                "自动拾取",                        // Chinese
                "自動拾取",                        // Chinese_Trad
                "自動拾得",                        // Japanese
                "자동 줍기",                       // Korean
                "अपने-आप उठाना",                    // Hindi
                "เก็บของอัตโนมัติ",                   // Thai
                null,                             // Abenaki
                "AUTOMATSKO SKUPLJANJE",          // Croatian
                "ავტომატური აკრეფა",               // Georgian
                "ΑΥΤΟΜΑΤΗ ΣΥΛΛΟΓΗ",               // Greek
                "AUTOMATSKO SKUPLJANJE",          // Serbian
                "АВТОМАТИЧНЕ ПІДБИРАННЯ",         // Ukrainian
                "AUTOMĀTISKĀ SAVĀKŠANA"           // Latvian
            } },
            { "menu_aide", new[] {
                "Around this board, choose for each item whether it is picked up automatically, by players walking past and by chests that pull items in, or left on the ground. You can always pick an item up by hand (E).",
                "Runt den här tavlan väljer du för varje föremål om det plockas upp automatiskt, av spelare som går förbi och av kistor som drar till sig föremål, eller lämnas på marken. Du kan alltid plocka upp ett föremål för hand (E).",
                "Autour de ce tableau, choisis pour chaque objet s'il est ramassé automatiquement, par les joueurs qui passent et par les coffres qui aspirent les objets, ou laissé au sol. On peut toujours le prendre à la main (E).",
                "Intorno a questa bacheca, scegli per ogni oggetto se viene raccolto automaticamente, dai giocatori che passano e dagli scrigni che attirano gli oggetti, oppure lasciato a terra. Puoi sempre raccogliere un oggetto a mano (E).",
                "Wähle rund um diese Tafel für jeden Gegenstand, ob er automatisch aufgesammelt wird – von Spielern, die vorbeigehen, und von Truhen, die Gegenstände anziehen – oder auf dem Boden liegen bleibt. Von Hand (E) kannst du einen Gegenstand immer aufheben.",
                "Alrededor de este tablón, elige para cada objeto si se recoge automáticamente, por los jugadores que pasan y por los cofres que atraen objetos, o si se queda en el suelo. Siempre puedes recoger un objeto a mano (E).",
                "Вокруг этой доски выберите для каждого предмета, подбирается ли он автоматически — игроками, проходящими мимо, и сундуками, притягивающими предметы, — или остаётся на земле. Предмет всегда можно поднять вручную (E).",
                "În jurul acestui panou, alege pentru fiecare obiect dacă este colectat automat, de jucătorii care trec și de cuferele care atrag obiecte, sau lăsat pe jos. Poți oricând să ridici un obiect cu mâna (E).",
                "Около това табло избери за всеки предмет дали се събира автоматично – от играчите, които минават, и от сандъците, които привличат предмети – или остава на земята. Винаги можеш да вдигнеш предмет на ръка (E).",
                "Околу оваа табла избери за секој предмет дали автоматски се собира – од играчите што минуваат и од ковчезите што привлекуваат предмети – или останува на земја. Секогаш можеш да земеш предмет со рака (E).",
                "Valitse tämän taulun ympärillä jokaiselle esineelle, keräävätkö ohi kulkevat pelaajat ja esineitä imevät arkut sen automaattisesti vai jätetäänkö se maahan. Voit aina poimia esineen käsin (E).",
                "Vælg omkring denne tavle for hver genstand, om den samles automatisk op – af spillere, der går forbi, og af kister, der trækker genstande til sig – eller bliver liggende på jorden. Du kan altid samle en genstand op med hånden (E).",
                "Rundt denne tavlen velger du for hver gjenstand om den plukkes opp automatisk – av spillere som går forbi og av kister som trekker til seg gjenstander – eller blir liggende på bakken. Du kan alltid plukke opp en gjenstand for hånd (E).",
                "Í kringum þessa töflu velur þú fyrir hvern hlut hvort hann er tekinn upp sjálfkrafa, af spilurum sem ganga hjá og af kistum sem draga hluti til sín, eða skilinn eftir á jörðinni. Þú getur alltaf tekið hlut upp með höndunum (E).",
                "Bu panonun çevresinde her eşya için, yanından geçen oyuncular ve eşyaları çeken sandıklar tarafından otomatik olarak mı toplanacağını, yoksa yerde mi bırakılacağını seç. Bir eşyayı her zaman elle alabilirsin (E).",
                "Aplink šią lentą kiekvienam daiktui pasirink, ar jį automatiškai renka pro šalį einantys žaidėjai ir daiktus traukiančios skrynios, ar jis paliekamas ant žemės. Daiktą visada gali pakelti ranka (E).",
                "Kolem této tabule u každého předmětu zvol, zda ho automaticky sbírají hráči, kteří jdou kolem, a truhly, které přitahují předměty, nebo zda zůstává na zemi. Předmět můžeš vždy sebrat ručně (E).",
                "E tábla körül minden tárgynál válaszd ki, hogy automatikusan felveszik-e – az arra járó játékosok és a tárgyakat vonzó ládák –, vagy a földön marad. Egy tárgyat kézzel mindig felvehetsz (E).",
                "Okolo tejto tabule pri každom predmete zvoľ, či ho automaticky zbierajú hráči, ktorí idú okolo, a truhlice, ktoré priťahujú predmety, alebo či zostáva na zemi. Predmet môžeš vždy zdvihnúť ručne (E).",
                "Wokół tej tablicy wybierz dla każdego przedmiotu, czy jest zbierany automatycznie – przez przechodzących graczy i przez skrzynie przyciągające przedmioty – czy zostaje na ziemi. Przedmiot zawsze możesz podnieść ręcznie (E).",
                "Kies rond dit bord voor elk voorwerp of het automatisch wordt opgeraapt, door spelers die voorbijlopen en door kisten die voorwerpen aantrekken, of op de grond blijft liggen. Je kunt een voorwerp altijd met de hand oprapen (E).",
                "À volta deste quadro, escolhe para cada objeto se é apanhado automaticamente, pelos jogadores que passam e pelos baús que atraem objetos, ou se fica no chão. Podes sempre apanhar um objeto à mão (E).",
                "Ao redor deste quadro, escolha para cada item se ele é coletado automaticamente, pelos jogadores que passam e pelos baús que puxam itens, ou se fica no chão. Você sempre pode pegar um item com a mão (E).",
                "在这块告示牌周围，为每种物品选择：是被路过的玩家和吸取物品的箱子自动拾取，还是留在地上。你随时可以手动拾取物品（E）。",
                "在這塊告示牌周圍，為每種物品選擇：是被路過的玩家和吸取物品的箱子自動拾取，還是留在地上。你隨時可以手動拾取物品（E）。",
                "この掲示板の周囲で、アイテムごとに、通りがかったプレイヤーやアイテムを吸い寄せるチェストが自動で拾うか、地面に残すかを選びます。アイテムはいつでも手で拾えます（E）。",
                "이 게시판 주변에서 아이템마다, 지나가는 플레이어와 아이템을 끌어당기는 상자가 자동으로 주울지, 아니면 땅에 남겨 둘지 선택하세요. 아이템은 언제든 손으로 주울 수 있습니다(E).",
                "इस बोर्ड के आस-पास हर चीज़ के लिए चुनें कि क्या उसे पास से गुज़रते खिलाड़ी और चीज़ें खींचने वाले संदूक अपने-आप उठाएँ, या वह ज़मीन पर ही रहे। आप किसी चीज़ को हमेशा हाथ से उठा सकते हैं (E)।",
                "รอบๆ ป้ายนี้ เลือกสำหรับสิ่งของแต่ละอย่างว่าจะให้ผู้เล่นที่เดินผ่านและหีบที่ดูดสิ่งของเก็บอัตโนมัติ หรือปล่อยไว้บนพื้น คุณเก็บสิ่งของด้วยมือได้เสมอ (E)",
                null,                             // Abenaki
                "Oko ove ploče za svaki predmet odaberi skupljaju li ga automatski igrači koji prolaze i škrinje koje privlače predmete ili ostaje na tlu. Predmet uvijek možeš podići rukom (E).",
                "ამ დაფის გარშემო თითოეული ნივთისთვის აირჩიე, აკრეფენ თუ არა მას ავტომატურად გამვლელი მოთამაშეები და ნივთების მიმზიდველი სკივრები, თუ ის მიწაზე დარჩება. ნივთის ხელით აღება ყოველთვის შეგიძლია (E).",
                "Γύρω από αυτόν τον πίνακα, διάλεξε για κάθε αντικείμενο αν μαζεύεται αυτόματα, από τους παίκτες που περνούν και από τα σεντούκια που τραβούν αντικείμενα, ή αν μένει στο έδαφος. Μπορείς πάντα να μαζέψεις ένα αντικείμενο με το χέρι (E).",
                "Oko ove table za svaki predmet izaberi da li ga automatski skupljaju igrači koji prolaze i kovčezi koji privlače predmete ili ostaje na zemlji. Predmet uvek možeš da podigneš rukom (E).",
                "Навколо цієї дошки вибери для кожного предмета, чи підбирається він автоматично — гравцями, що проходять повз, і скринями, які притягують предмети, — чи залишається на землі. Предмет завжди можна підняти вручну (E).",
                "Ap šo dēli katram priekšmetam izvēlies, vai to automātiski savāc garām ejošie spēlētāji un priekšmetus pievelkošās lādes, vai tas paliek uz zemes. Priekšmetu vienmēr vari pacelt ar roku (E)."
            } },
            { "menu_zone", new[] {
                "Area covered: {0} m around the board",               // English
                "Täckt område: {0} m runt tavlan",                    // Swedish
                "Zone couverte : {0} m autour du tableau",            // French
                "Area coperta: {0} m intorno alla bacheca",           // Italian
                "Abgedeckter Bereich: {0} m um die Tafel",            // German
                "Zona cubierta: {0} m alrededor del tablón",          // Spanish
                "Охват: {0} м вокруг доски",                          // Russian
                "Zonă acoperită: {0} m în jurul panoului",            // Romanian
                "Обхват: {0} м около таблото",                        // Bulgarian
                "Опфат: {0} м околу таблата",                         // Macedonian
                "Katettu alue: {0} m taulun ympärillä",               // Finnish
                "Dækket område: {0} m omkring tavlen",                // Danish
                "Dekket område: {0} m rundt tavlen",                  // Norwegian
                "Svæði: {0} m í kringum töfluna",                     // Icelandic
                "Kapsanan alan: panonun çevresinde {0} m",            // Turkish
                "Aprėptis: {0} m aplink lentą",                       // Lithuanian
                "Pokrytá oblast: {0} m kolem tabule",                 // Czech
                "Lefedett terület: {0} m a tábla körül",              // Hungarian
                "Pokrytá oblasť: {0} m okolo tabule",                 // Slovak
                "Obszar: {0} m wokół tablicy",                        // Polish
                "Gedekt gebied: {0} m rond het bord",                 // Dutch
                "Zona abrangida: {0} m à volta do quadro",            // Portuguese_European
                "Área coberta: {0} m ao redor do quadro",             // Portuguese_Brazilian
                "覆盖范围：告示牌周围 {0} 米",                          // Chinese
                "覆蓋範圍：告示牌周圍 {0} 公尺",                        // Chinese_Trad
                "対象範囲：掲示板の周囲 {0} m",                         // Japanese
                "적용 범위: 게시판 주변 {0}m",                          // Korean
                "दायरा: बोर्ड के आस-पास {0} मी",                         // Hindi
                "พื้นที่ครอบคลุม: {0} ม. รอบป้าย",                         // Thai
                null,                                                 // Abenaki
                "Pokriveno područje: {0} m oko ploče",                // Croatian
                "დაფარული ზონა: დაფის გარშემო {0} მ",                  // Georgian
                "Καλυπτόμενη περιοχή: {0} μ. γύρω από τον πίνακα",    // Greek
                "Pokrivena oblast: {0} m oko table",                  // Serbian
                "Охоплення: {0} м навколо дошки",                     // Ukrainian
                "Aptvertā zona: {0} m ap dēli"                        // Latvian
            } },
            { "menu_recherche", new[] {
                "Search an item:",                // English
                "Sök ett föremål:",               // Swedish
                "Chercher un objet :",            // French
                "Cerca un oggetto:",              // Italian
                "Gegenstand suchen:",             // German
                "Buscar un objeto:",              // Spanish
                "Найти предмет:",                 // Russian
                "Caută un obiect:",               // Romanian
                "Търси предмет:",                 // Bulgarian
                "Барај предмет:",                 // Macedonian
                "Etsi esinettä:",                 // Finnish
                "Søg efter en genstand:",         // Danish
                "Søk etter en gjenstand:",        // Norwegian
                "Leita að hlut:",                 // Icelandic
                "Eşya ara:",                      // Turkish
                "Ieškoti daikto:",                // Lithuanian
                "Hledat předmět:",                // Czech
                "Tárgy keresése:",                // Hungarian
                "Hľadať predmet:",                // Slovak
                "Szukaj przedmiotu:",             // Polish
                "Zoek een voorwerp:",             // Dutch
                "Procurar um objeto:",            // Portuguese_European
                "Buscar um item:",                // Portuguese_Brazilian
                "搜索物品：",                      // Chinese
                "搜尋物品：",                      // Chinese_Trad
                "アイテムを検索：",                 // Japanese
                "아이템 검색:",                     // Korean
                "चीज़ खोजें:",                      // Hindi
                "ค้นหาสิ่งของ:",                     // Thai
                null,                             // Abenaki
                "Traži predmet:",                 // Croatian
                "ნივთის ძებნა:",                  // Georgian
                "Αναζήτηση αντικειμένου:",        // Greek
                "Traži predmet:",                 // Serbian
                "Шукати предмет:",                // Ukrainian
                "Meklēt priekšmetu:"              // Latvian
            } },
            { "menu_regles", new[] {
                "Rules of this board",            // English
                "Tavlans regler",                 // Swedish
                "Règles de ce tableau",           // French
                "Regole di questa bacheca",       // Italian
                "Regeln dieser Tafel",            // German
                "Reglas de este tablón",          // Spanish
                "Правила этой доски",             // Russian
                "Regulile acestui panou",         // Romanian
                "Правила на това табло",          // Bulgarian
                "Правила на оваа табла",          // Macedonian
                "Tämän taulun säännöt",           // Finnish
                "Tavlens regler",                 // Danish
                "Tavlens regler",                 // Norwegian
                "Reglur þessarar töflu",          // Icelandic
                "Bu panonun kuralları",           // Turkish
                "Šios lentos taisyklės",          // Lithuanian
                "Pravidla této tabule",           // Czech
                "A tábla szabályai",              // Hungarian
                "Pravidlá tejto tabule",          // Slovak
                "Reguły tej tablicy",             // Polish
                "Regels van dit bord",            // Dutch
                "Regras deste quadro",            // Portuguese_European
                "Regras deste quadro",            // Portuguese_Brazilian
                "此告示牌的规则",                   // Chinese
                "此告示牌的規則",                   // Chinese_Trad
                "この掲示板のルール",                // Japanese
                "이 게시판의 규칙",                  // Korean
                "इस बोर्ड के नियम",                  // Hindi
                "กฎของป้ายนี้",                       // Thai
                null,                             // Abenaki
                "Pravila ove ploče",              // Croatian
                "ამ დაფის წესები",                 // Georgian
                "Κανόνες αυτού του πίνακα",       // Greek
                "Pravila ove table",              // Serbian
                "Правила цієї дошки",             // Ukrainian
                "Šī dēļa noteikumi"               // Latvian
            } },
            { "menu_sol", new[] {
                "On the ground in the area",      // English
                "På marken i området",            // Swedish
                "Au sol dans la zone",            // French
                "A terra nell'area",              // Italian
                "Auf dem Boden im Bereich",       // German
                "En el suelo de la zona",         // Spanish
                "На земле в зоне",                // Russian
                "Pe jos în zonă",                 // Romanian
                "На земята в зоната",             // Bulgarian
                "На земја во зоната",             // Macedonian
                "Maassa alueella",                // Finnish
                "På jorden i området",            // Danish
                "På bakken i området",            // Norwegian
                "Á jörðinni á svæðinu",           // Icelandic
                "Alanda yerde",                   // Turkish
                "Ant žemės zonoje",               // Lithuanian
                "Na zemi v oblasti",              // Czech
                "A földön a területen",           // Hungarian
                "Na zemi v oblasti",              // Slovak
                "Na ziemi w obszarze",            // Polish
                "Op de grond in het gebied",      // Dutch
                "No chão da zona",                // Portuguese_European
                "No chão da área",                // Portuguese_Brazilian
                "范围内地上的物品",                  // Chinese
                "範圍內地上的物品",                  // Chinese_Trad
                "範囲内の地面にある物",              // Japanese
                "범위 안 땅 위",                    // Korean
                "क्षेत्र में ज़मीन पर",                 // Hindi
                "บนพื้นในพื้นที่",                     // Thai
                null,                             // Abenaki
                "Na tlu u području",              // Croatian
                "მიწაზე ზონაში",                   // Georgian
                "Στο έδαφος της περιοχής",        // Greek
                "Na zemlji u oblasti",            // Serbian
                "На землі в зоні",                // Ukrainian
                "Uz zemes zonā"                   // Latvian
            } },
            { "menu_inventaire", new[] {
                "In your inventory",              // English
                "I din packning",                 // Swedish
                "Dans ton inventaire",            // French
                "Nel tuo inventario",             // Italian
                "In deinem Inventar",             // German
                "En tu inventario",               // Spanish
                "В вашем инвентаре",              // Russian
                "În inventarul tău",              // Romanian
                "В инвентара ти",                 // Bulgarian
                "Во твојот инвентар",             // Macedonian
                "Tavaroissasi",                   // Finnish
                "I din oppakning",                // Danish
                "I inventaret ditt",              // Norwegian
                "Í farangrinum þínum",            // Icelandic
                "Envanterinde",                   // Turkish
                "Tavo inventoriuje",              // Lithuanian
                "V tvém inventáři",               // Czech
                "A felszerelésedben",             // Hungarian
                "V tvojom inventári",             // Slovak
                "W twoim ekwipunku",              // Polish
                "In je inventaris",               // Dutch
                "No teu inventário",              // Portuguese_European
                "No seu inventário",              // Portuguese_Brazilian
                "你的背包中",                      // Chinese
                "你的背包中",                      // Chinese_Trad
                "インベントリ内",                   // Japanese
                "내 인벤토리",                      // Korean
                "आपके सामान में",                    // Hindi
                "ในกระเป๋าของคุณ",                   // Thai
                null,                             // Abenaki
                "U tvom inventaru",               // Croatian
                "შენს ინვენტარში",                 // Georgian
                "Στον εξοπλισμό σου",             // Greek
                "U tvom inventaru",               // Serbian
                "У твоєму інвентарі",             // Ukrainian
                "Tavā inventārā"                  // Latvian
            } },
            { "menu_resultats", new[] {
                "Search results",                 // English
                "Sökresultat",                    // Swedish
                "Résultats de la recherche",      // French
                "Risultati della ricerca",        // Italian
                "Suchergebnisse",                 // German
                "Resultados de la búsqueda",      // Spanish
                "Результаты поиска",              // Russian
                "Rezultatele căutării",           // Romanian
                "Резултати от търсенето",         // Bulgarian
                "Резултати од пребарувањето",     // Macedonian
                "Hakutulokset",                   // Finnish
                "Søgeresultater",                 // Danish
                "Søkeresultater",                 // Norwegian
                "Leitarniðurstöður",              // Icelandic
                "Arama sonuçları",                // Turkish
                "Paieškos rezultatai",            // Lithuanian
                "Výsledky hledání",               // Czech
                "Keresési eredmények",            // Hungarian
                "Výsledky hľadania",              // Slovak
                "Wyniki wyszukiwania",            // Polish
                "Zoekresultaten",                 // Dutch
                "Resultados da pesquisa",         // Portuguese_European
                "Resultados da busca",            // Portuguese_Brazilian
                "搜索结果",                        // Chinese
                "搜尋結果",                        // Chinese_Trad
                "検索結果",                        // Japanese
                "검색 결과",                       // Korean
                "खोज के नतीजे",                     // Hindi
                "ผลการค้นหา",                      // Thai
                null,                             // Abenaki
                "Rezultati pretrage",             // Croatian
                "ძებნის შედეგები",                 // Georgian
                "Αποτελέσματα αναζήτησης",        // Greek
                "Rezultati pretrage",             // Serbian
                "Результати пошуку",              // Ukrainian
                "Meklēšanas rezultāti"            // Latvian
            } },
            { "menu_vide", new[] {
                "Nothing here: stand near the items, carry them, or search them by name.",
                "Inget här: ställ dig nära föremålen, bär dem eller sök efter dem med namn.",
                "Rien ici : approche-toi des objets, porte-les sur toi ou cherche-les par leur nom.",
                "Niente qui: avvicinati agli oggetti, portali con te o cercali per nome.",
                "Hier ist nichts: Stell dich zu den Gegenständen, trag sie bei dir oder suche sie nach Namen.",
                "No hay nada: acércate a los objetos, llévalos encima o búscalos por su nombre.",
                "Здесь ничего нет: подойдите к предметам, возьмите их с собой или найдите по названию.",
                "Nimic aici: apropie-te de obiecte, poartă-le cu tine sau caută-le după nume.",
                "Тук няма нищо: застани близо до предметите, носи ги или ги потърси по име.",
                "Тука нема ништо: застани блиску до предметите, носи ги со себе или барај ги по име.",
                "Täällä ei ole mitään: mene esineiden lähelle, kanna niitä mukanasi tai etsi niitä nimellä.",
                "Intet her: stil dig tæt på genstandene, bær dem, eller søg efter dem ved navn.",
                "Ingenting her: stå nær gjenstandene, bær dem, eller søk etter dem med navn.",
                "Ekkert hér: farðu nálægt hlutunum, berðu þá á þér eða leitaðu að þeim eftir nafni.",
                "Burada bir şey yok: eşyaların yanına git, onları üzerinde taşı ya da adlarıyla ara.",
                "Čia nieko nėra: prieik prie daiktų, nešiokis juos arba ieškok pagal pavadinimą.",
                "Nic tu není: postav se k předmětům, nos je u sebe nebo je vyhledej podle názvu.",
                "Itt nincs semmi: állj a tárgyak közelébe, vidd magadnál őket, vagy keress rájuk név szerint.",
                "Nič tu nie je: postav sa k predmetom, nos ich pri sebe alebo ich vyhľadaj podľa názvu.",
                "Nic tu nie ma: podejdź do przedmiotów, noś je przy sobie albo wyszukaj je po nazwie.",
                "Niets hier: ga bij de voorwerpen staan, draag ze bij je of zoek ze op naam.",
                "Nada aqui: aproxima-te dos objetos, leva-os contigo ou procura-os pelo nome.",
                "Nada aqui: chegue perto dos itens, carregue-os ou busque-os pelo nome.",
                "这里什么都没有：靠近物品、把它们带在身上，或按名称搜索。",
                "這裡什麼都沒有：靠近物品、把它們帶在身上，或按名稱搜尋。",
                "何もありません。アイテムの近くに立つか、持ち歩くか、名前で検索してください。",
                "아무것도 없습니다: 아이템 가까이 서거나, 들고 다니거나, 이름으로 검색하세요.",
                "यहाँ कुछ नहीं है: चीज़ों के पास खड़े हों, उन्हें साथ रखें, या नाम से खोजें।",
                "ไม่มีอะไรที่นี่: ยืนใกล้สิ่งของ พกติดตัว หรือค้นหาด้วยชื่อ",
                null,                             // Abenaki
                "Ovdje nema ničega: stani blizu predmeta, nosi ih sa sobom ili ih traži po imenu.",
                "აქ არაფერია: მიუახლოვდი ნივთებს, თან იქონიე ან სახელით მოძებნე.",
                "Τίποτα εδώ: στάσου κοντά στα αντικείμενα, κουβάλα τα ή ψάξε τα με το όνομά τους.",
                "Ovde nema ničega: stani blizu predmeta, nosi ih sa sobom ili ih traži po imenu.",
                "Тут нічого немає: підійди до предметів, носи їх із собою або знайди за назвою.",
                "Šeit nekā nav: nostājies pie priekšmetiem, nēsā tos līdzi vai meklē pēc nosaukuma."
            } },
            { "menu_fermer", new[] {
                "Close",                          // English
                "Stäng",                          // Swedish
                "Fermer",                         // French
                "Chiudi",                         // Italian
                "Schließen",                      // German
                "Cerrar",                         // Spanish
                "Закрыть",                        // Russian
                "Închide",                        // Romanian
                "Затвори",                        // Bulgarian
                "Затвори",                        // Macedonian
                "Sulje",                          // Finnish
                "Luk",                            // Danish
                "Lukk",                           // Norwegian
                "Loka",                           // Icelandic
                "Kapat",                          // Turkish
                "Uždaryti",                       // Lithuanian
                "Zavřít",                         // Czech
                "Bezárás",                        // Hungarian
                "Zavrieť",                        // Slovak
                "Zamknij",                        // Polish
                "Sluiten",                        // Dutch
                "Fechar",                         // Portuguese_European
                "Fechar",                         // Portuguese_Brazilian
                "关闭",                            // Chinese
                "關閉",                            // Chinese_Trad
                "閉じる",                          // Japanese
                "닫기",                            // Korean
                "बंद करें",                          // Hindi
                "ปิด",                             // Thai
                null,                             // Abenaki
                "Zatvori",                        // Croatian
                "დახურვა",                        // Georgian
                "Κλείσιμο",                       // Greek
                "Zatvori",                        // Serbian
                "Закрити",                        // Ukrainian
                "Aizvērt"                         // Latvian
            } },
            { "menu_echap", new[] {
                "Esc: close",                     // English
                "Esc: stäng",                     // Swedish
                "Échap : fermer",                 // French
                "Esc: chiudi",                    // Italian
                "Esc: schließen",                 // German
                "Esc: cerrar",                    // Spanish
                "Esc: закрыть",                   // Russian
                "Esc: închide",                   // Romanian
                "Esc: затвори",                   // Bulgarian
                "Esc: затвори",                   // Macedonian
                "Esc: sulje",                     // Finnish
                "Esc: luk",                       // Danish
                "Esc: lukk",                      // Norwegian
                "Esc: loka",                      // Icelandic
                "Esc: kapat",                     // Turkish
                "Esc: uždaryti",                  // Lithuanian
                "Esc: zavřít",                    // Czech
                "Esc: bezárás",                   // Hungarian
                "Esc: zavrieť",                   // Slovak
                "Esc: zamknij",                   // Polish
                "Esc: sluiten",                   // Dutch
                "Esc: fechar",                    // Portuguese_European
                "Esc: fechar",                    // Portuguese_Brazilian
                "Esc：关闭",                       // Chinese
                "Esc：關閉",                       // Chinese_Trad
                "Esc：閉じる",                     // Japanese
                "Esc: 닫기",                       // Korean
                "Esc: बंद करें",                     // Hindi
                "Esc: ปิด",                        // Thai
                null,                             // Abenaki
                "Esc: zatvori",                   // Croatian
                "Esc: დახურვა",                   // Georgian
                "Esc: κλείσιμο",                  // Greek
                "Esc: zatvori",                   // Serbian
                "Esc: закрити",                   // Ukrainian
                "Esc: aizvērt"                    // Latvian
            } },

            // ----- Item states -----
            { "etat_normal", new[] {
                "Normal",                         // English
                "Normalt",                        // Swedish
                "Normal",                         // French
                "Normale",                        // Italian
                "Normal",                         // German
                "Normal",                         // Spanish
                "Обычно",                         // Russian
                "Normal",                         // Romanian
                "Нормално",                       // Bulgarian
                "Нормално",                       // Macedonian
                "Normaali",                       // Finnish
                "Normal",                         // Danish
                "Normal",                         // Norwegian
                "Venjulegt",                      // Icelandic
                "Normal",                         // Turkish
                "Įprastai",                       // Lithuanian
                "Normálně",                       // Czech
                "Normál",                         // Hungarian
                "Normálne",                       // Slovak
                "Normalnie",                      // Polish
                "Normaal",                        // Dutch
                "Normal",                         // Portuguese_European
                "Normal",                         // Portuguese_Brazilian
                "正常",                            // Chinese
                "正常",                            // Chinese_Trad
                "通常",                            // Japanese
                "보통",                            // Korean
                "सामान्य",                           // Hindi
                "ปกติ",                            // Thai
                null,                             // Abenaki
                "Normalno",                       // Croatian
                "ჩვეულებრივ",                     // Georgian
                "Κανονικά",                       // Greek
                "Normalno",                       // Serbian
                "Звичайно",                       // Ukrainian
                "Parasti"                         // Latvian
            } },
            { "etat_toujours", new[] {
                "Picked up",                      // English
                "Plockas upp",                    // Swedish
                "Ramassé",                        // French
                "Raccolto",                       // Italian
                "Aufsammeln",                     // German
                "Se recoge",                      // Spanish
                "Подбирать",                      // Russian
                "Colectat",                       // Romanian
                "Събира се",                      // Bulgarian
                "Се собира",                      // Macedonian
                "Kerätään",                       // Finnish
                "Samles op",                      // Danish
                "Plukkes opp",                    // Norwegian
                "Tekið upp",                      // Icelandic
                "Toplanır",                       // Turkish
                "Renkama",                        // Lithuanian
                "Sbírat",                         // Czech
                "Felveszik",                      // Hungarian
                "Zbierať",                        // Slovak
                "Zbierany",                       // Polish
                "Oprapen",                        // Dutch
                "Apanhado",                       // Portuguese_European
                "Coletado",                       // Portuguese_Brazilian
                "拾取",                            // Chinese
                "拾取",                            // Chinese_Trad
                "拾う",                            // Japanese
                "주움",                            // Korean
                "उठाया जाए",                        // Hindi
                "เก็บ",                             // Thai
                null,                             // Abenaki
                "Skuplja se",                     // Croatian
                "აიკრიფება",                       // Georgian
                "Μαζεύεται",                      // Greek
                "Skuplja se",                     // Serbian
                "Підбирати",                      // Ukrainian
                "Savākt"                          // Latvian
            } },
            { "etat_jamais", new[] {
                "Left on ground",                 // English
                "Lämnas kvar",                    // Swedish
                "Laissé au sol",                  // French
                "Lasciato a terra",               // Italian
                "Liegen lassen",                  // German
                "Se queda",                       // Spanish
                "Оставлять",                      // Russian
                "Lăsat pe jos",                   // Romanian
                "Остава",                         // Bulgarian
                "Останува",                       // Macedonian
                "Jätetään",                       // Finnish
                "Bliver liggende",                // Danish
                "Blir liggende",                  // Norwegian
                "Skilið eftir",                   // Icelandic
                "Yerde kalır",                    // Turkish
                "Paliekama",                      // Lithuanian
                "Nechat ležet",                   // Czech
                "Ott marad",                      // Hungarian
                "Nechať ležať",                   // Slovak
                "Zostaje",                        // Polish
                "Laten liggen",                   // Dutch
                "Fica no chão",                   // Portuguese_European
                "Fica no chão",                   // Portuguese_Brazilian
                "留在地上",                        // Chinese
                "留在地上",                        // Chinese_Trad
                "残す",                            // Japanese
                "남김",                            // Korean
                "छोड़ा जाए",                         // Hindi
                "ปล่อยไว้",                          // Thai
                null,                             // Abenaki
                "Ostaje",                         // Croatian
                "რჩება",                          // Georgian
                "Μένει",                          // Greek
                "Ostaje",                         // Serbian
                "Залишати",                       // Ukrainian
                "Atstāt"                          // Latvian
            } },
            { "normal_oui", new[] {
                "normally picked up",                     // English
                "plockas normalt upp",                    // Swedish
                "ramassé d'habitude",                     // French
                "di solito raccolto",                     // Italian
                "wird normalerweise aufgesammelt",        // German
                "se recoge normalmente",                  // Spanish
                "обычно подбирается",                     // Russian
                "colectat de obicei",                     // Romanian
                "обикновено се събира",                   // Bulgarian
                "обично се собира",                       // Macedonian
                "kerätään yleensä",                       // Finnish
                "samles normalt op",                      // Danish
                "plukkes vanligvis opp",                  // Norwegian
                "venjulega tekið upp",                    // Icelandic
                "normalde toplanır",                      // Turkish
                "paprastai renkama",                      // Lithuanian
                "obvykle se sbírá",                       // Czech
                "általában felveszik",                    // Hungarian
                "zvyčajne sa zbiera",                     // Slovak
                "zwykle zbierany",                        // Polish
                "wordt normaal opgeraapt",                // Dutch
                "normalmente apanhado",                   // Portuguese_European
                "normalmente coletado",                   // Portuguese_Brazilian
                "通常会拾取",                              // Chinese
                "通常會拾取",                              // Chinese_Trad
                "通常は拾われる",                           // Japanese
                "보통 주움",                               // Korean
                "आमतौर पर उठाया जाता है",                    // Hindi
                "ปกติจะถูกเก็บ",                             // Thai
                null,                                     // Abenaki
                "obično se skuplja",                      // Croatian
                "ჩვეულებრივ აიკრიფება",                    // Georgian
                "συνήθως μαζεύεται",                      // Greek
                "obično se skuplja",                      // Serbian
                "зазвичай підбирається",                  // Ukrainian
                "parasti tiek savākts"                    // Latvian
            } },
            { "normal_non", new[] {
                "normally not picked up by players",                      // English
                "plockas normalt inte upp av spelare",                    // Swedish
                "d'habitude pas ramassé par les joueurs",                 // French
                "di solito non raccolto dai giocatori",                   // Italian
                "wird normalerweise nicht von Spielern aufgesammelt",     // German
                "normalmente los jugadores no lo recogen",                // Spanish
                "обычно игроки не подбирают",                             // Russian
                "de obicei necolectat de jucători",                       // Romanian
                "обикновено играчите не го събират",                      // Bulgarian
                "обично играчите не го собираат",                         // Macedonian
                "pelaajat eivät yleensä kerää",                           // Finnish
                "samles normalt ikke op af spillere",                     // Danish
                "plukkes vanligvis ikke opp av spillere",                 // Norwegian
                "venjulega ekki tekið upp af spilurum",                   // Icelandic
                "normalde oyuncular toplamaz",                            // Turkish
                "žaidėjai paprastai nerenka",                             // Lithuanian
                "hráči obvykle nesbírají",                                // Czech
                "a játékosok általában nem veszik fel",                   // Hungarian
                "hráči zvyčajne nezbierajú",                              // Slovak
                "zwykle nie zbierany przez graczy",                       // Polish
                "wordt normaal niet door spelers opgeraapt",              // Dutch
                "normalmente não apanhado pelos jogadores",               // Portuguese_European
                "normalmente não coletado pelos jogadores",               // Portuguese_Brazilian
                "玩家通常不拾取",                                           // Chinese
                "玩家通常不拾取",                                           // Chinese_Trad
                "通常プレイヤーは拾わない",                                  // Japanese
                "플레이어가 보통 줍지 않음",                                  // Korean
                "खिलाड़ी आमतौर पर नहीं उठाते",                                // Hindi
                "ปกติผู้เล่นไม่เก็บ",                                          // Thai
                null,                                                     // Abenaki
                "igrači ga obično ne skupljaju",                          // Croatian
                "მოთამაშეები ჩვეულებრივ არ კრეფენ",                        // Georgian
                "συνήθως οι παίκτες δεν το μαζεύουν",                     // Greek
                "igrači ga obično ne skupljaju",                          // Serbian
                "гравці зазвичай не підбирають",                          // Ukrainian
                "spēlētāji parasti nesavāc"                               // Latvian
            } },
            { "au_sol", new[] {
                "{0} on the ground",              // English
                "{0} på marken",                  // Swedish
                "{0} au sol",                     // French
                "{0} a terra",                    // Italian
                "{0} auf dem Boden",              // German
                "{0} en el suelo",                // Spanish
                "{0} на земле",                   // Russian
                "{0} pe jos",                     // Romanian
                "{0} на земята",                  // Bulgarian
                "{0} на земја",                   // Macedonian
                "{0} maassa",                     // Finnish
                "{0} på jorden",                  // Danish
                "{0} på bakken",                  // Norwegian
                "{0} á jörðinni",                 // Icelandic
                "yerde {0}",                      // Turkish
                "{0} ant žemės",                  // Lithuanian
                "{0} na zemi",                    // Czech
                "{0} a földön",                   // Hungarian
                "{0} na zemi",                    // Slovak
                "{0} na ziemi",                   // Polish
                "{0} op de grond",                // Dutch
                "{0} no chão",                    // Portuguese_European
                "{0} no chão",                    // Portuguese_Brazilian
                "地上 {0} 个",                     // Chinese
                "地上 {0} 個",                     // Chinese_Trad
                "地面に {0} 個",                   // Japanese
                "땅에 {0}개",                      // Korean
                "ज़मीन पर {0}",                     // Hindi
                "{0} ชิ้นบนพื้น",                    // Thai
                null,                             // Abenaki
                "{0} na tlu",                     // Croatian
                "მიწაზე: {0}",                    // Georgian
                "{0} στο έδαφος",                 // Greek
                "{0} na zemlji",                  // Serbian
                "{0} на землі",                   // Ukrainian
                "{0} uz zemes"                    // Latvian
            } },
            { "porte", new[] {
                "carried",                        // English
                "bärs",                           // Swedish
                "sur toi",                        // French
                "con te",                         // Italian
                "dabei",                          // German
                "encima",                         // Spanish
                "с собой",                        // Russian
                "la tine",                        // Romanian
                "у теб",                          // Bulgarian
                "кај тебе",                       // Macedonian
                "mukana",                         // Finnish
                "båret",                          // Danish
                "båret",                          // Norwegian
                "á þér",                          // Icelandic
                "üzerinde",                       // Turkish
                "nešiojama",                      // Lithuanian
                "u sebe",                         // Czech
                "nálad",                          // Hungarian
                "pri sebe",                       // Slovak
                "przy sobie",                     // Polish
                "bij je",                         // Dutch
                "contigo",                        // Portuguese_European
                "com você",                       // Portuguese_Brazilian
                "随身携带",                        // Chinese
                "隨身攜帶",                        // Chinese_Trad
                "所持中",                          // Japanese
                "소지 중",                         // Korean
                "साथ में",                          // Hindi
                "พกติดตัว",                         // Thai
                null,                             // Abenaki
                "kod tebe",                       // Croatian
                "თან გაქვს",                      // Georgian
                "μαζί σου",                       // Greek
                "kod tebe",                       // Serbian
                "із собою",                       // Ukrainian
                "līdzi"                           // Latvian
            } },

            // ----- Log -----
            { "journal_charge", new[] {
                "{0} v{1} loaded.",               // English
                null,                             // Swedish
                "{0} v{1} chargé.",               // French
                // Italian to Latvian: English
                null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null,
                null, null, null
            } },
            { "journal_piece", new[] {
                "Could not create the pickup board: {0}",                 // English
                null,                                                     // Swedish
                "Impossible de créer le tableau de ramassage : {0}",      // French
                // Italian to Latvian: English
                null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null,
                null, null, null
            } },
            { "journal_ottostash", new[] {
                "OttoStash found: its chests follow the boards' rules.",              // English
                null,                                                                 // Swedish
                "OttoStash trouvé : ses coffres suivent les règles des tableaux.",    // French
                // Italian to Latvian: English
                null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null,
                null, null, null
            } },
            { "journal_icone", new[] {
                "Could not draw the icon: {0}",               // English
                null,                                         // Swedish
                "Impossible de dessiner l'icône : {0}",       // French
                // Italian to Latvian: English
                null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null,
                null, null, null, null, null, null, null, null, null, null,
                null, null, null
            } }
        };

        /// <summary>The game's language now, or the one it remembers before Localization exists.</summary>
        internal static string LangueDuJeu
        {
            // Returns a language name that Texte and Culture look up in Langues. Anything thrown
            // inside is caught and turned into "English", so callers get no exception from here.
            // At worst they get the English texts and the en-US culture.
            get
            {
                // The try covers the reflection read, the preference read and the call into
                // Localization. A throw from any of them yields English instead of breaking the
                // text lookup.
                try
                {
                    // Before Localization exists, read the language the game remembers.
                    if (!jeuPret)
                    {
                        // TraductionDuJeu holds the static m_instance field of Localization, and
                        // GetValue(null) reads it to see whether the singleton has been built
                        // without going through Localization.instance. While it is still null, the
                        // saved "language" preference is returned, or "English" when none is
                        // saved. jeuPret then stays false, so the check runs again on the next
                        // call. If reflection found no such field, TraductionDuJeu is null and
                        // this branch is skipped, going straight to Localization.
                        if (TraductionDuJeu != null && TraductionDuJeu.GetValue(null) == null)
                            return UnityEngine.PlayerPrefs.GetString("language", "English");
                        // Reached once m_instance is non-null, or when the field could not be
                        // found. Nothing in this class sets the flag back to false, so every later
                        // call skips the reflection read and asks Localization directly.
                        jeuPret = true;
                    }
                    // Asks the game for its selected language on every call and stores nothing, so
                    // Texte and Format follow a language change made while the game runs. A name
                    // missing from Langues makes Texte fall back to English and Culture to en-US.
                    return global::Localization.instance.GetSelectedLanguage();
                }
                catch (System.Exception) { return "English"; }
            }
        }

        /// <summary>True once Localization exists, that is, once the game runs.</summary>
        private static bool jeuPret;

        /// <summary>The game's Localization singleton, to read whether it is built.</summary>
        private static readonly FieldInfo TraductionDuJeu =
            typeof(Localization).GetField("m_instance", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);

        /// <summary>The text in a language (the game's one by default).</summary>
        internal static string Texte(string cle, string langue = null)
        {
            // An unknown key returns the key itself rather than null or an exception, so a caller
            // displaying the result still shows a visible string naming the key.
            if (!Textes.TryGetValue(cle, out var traductions))
                return cle;

            // A null langue means the game's language, read here through LangueDuJeu.
            // Array.IndexOf uses ordinal string equality, so "french" or a code such as "fr" gives
            // -1, while "Abenaki" gives 29 and "Latvian" the last index, 35.
            int index = System.Array.IndexOf(Langues, langue ?? LangueDuJeu);
            // Three cases take the English slot. The first is index -1 for an unlisted language,
            // together with index 0, English itself. The second is an index past the end of a
            // shorter array, which lets a key list fewer than 36 slots. The third is a null or
            // empty slot, such as every Abenaki entry. For example, Swedish is index 1 and its
            // journal_charge slot is null, so it gets "{0} v{1} loaded.", while its "nom" slot is
            // filled and returned as is.
            if (index <= 0 || index >= traductions.Length || string.IsNullOrEmpty(traductions[index]))
                return traductions[0];   // English, when absent
            // Reached only for a listed, non-English language whose slot is filled. The string is
            // returned as stored, so any placeholders are still raw until Format fills them.
            return traductions[index];
        }

        /// <summary>
        /// A translated line with its values, in the decimal separator of the
        /// language: "1.8 m" becomes "1,8 m" under a French lang, so the range
        /// reads naturally.
        /// </summary>
        internal static string Format(string cle, string langue, params object[] valeurs)
        {
            // Texte resolves the key, including its English fallback, so a format string taken
            // from the English slot is still formatted in the requested language's culture. A
            // Swedish call on journal_charge formats the English sentence under sv-SE.
            string texte = Texte(cle, langue);
            // With no values the text comes back as is, braces included, so Format(cle, langue)
            // then equals Texte(cle, langue). With values, string.Format fills {0}, {1} and so on,
            // using the culture for numbers. survol_zone with 1.8 gives "Zone : 1,8 m" under
            // "French" and "Area: 1.8 m" under "English". Extra values are ignored, but a
            // placeholder without a matching value makes string.Format throw FormatException. When
            // langue is null, Texte and Culture each read LangueDuJeu separately.
            return valeurs == null || valeurs.Length == 0
                ? texte : string.Format(Culture(langue), texte, valeurs);
        }

        /// <summary>The CultureInfo a language's lines are read in.</summary>
        internal static CultureInfo Culture(string langue = null)
        {
            // Uses the same index into Langues as Texte, with the same rule that null means the
            // game's language, but maps it into Cultures. A name missing from Langues falls to
            // en-US, and Abenaki's own entry in Cultures is en-US too. Because Cultures has as
            // many entries as Langues, any index of 0 or more stays in bounds.
            int index = System.Array.IndexOf(Langues, langue ?? LangueDuJeu);
            // GetCultureInfo throws CultureNotFoundException when the runtime has no data for a
            // name. The catch then returns the invariant culture, which writes decimals with a
            // point as en-US does. GetCultureInfo hands back a cached, read-only instance, so
            // calling this for every formatted line does not build a new culture each time.
            try { return CultureInfo.GetCultureInfo(index >= 0 ? Cultures[index] : "en-US"); }
            catch { return CultureInfo.InvariantCulture; }
        }

    }
}
