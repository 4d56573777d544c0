/*
 * Drives the legal agreement screen. Each of three buttons opens a shared popup with the matching
 * heading and body text, and accepting records the choice in PlayerPrefs, hides the screen and
 * starts the camera pan. The texts are held as fields here and handed to PopUp_Eula.instance, so
 * that popup's singleton must exist before any open or OK call. The static instance is set in
 * Awake.
 */
using UnityEngine;
using RGSDK;
public class LegalAgreementManager : MonoBehaviour
{
    public static LegalAgreementManager instance;

    public GUIClickEventReceiver accept_btn;
    public GUIClickEventReceiver terms_btn;
    public GUIClickEventReceiver privacy_btn;
    public GUIClickEventReceiver eula_btn;

    public GameObject eulaContainer;
    public GameObject privacyContainer;
    public GameObject termsContainer;
    public GameObject popup_Eula;

    /// <summary>
    /// The headings are private and not serialized, so these initializers are the values used. The
    /// public bodies below are serialized by Unity, so a value saved in the inspector replaces
    /// their initializers.
    /// </summary>
    string Hd_TermsAndServices = "TERMS AND CONDITIONS";
    /// <summary>
    /// Body text for the terms popup. It contains bracketed formatting tags around the web link and
    /// the contact address, which are passed unchanged to PopUp_Call.
    /// </summary>
    public string TermsAndServices =
        "These Terms and Conditions and all supplemental terms, as amended from time to time, govern your use of any online or mobile product or service of Ralletec Mobile Games (We / Us / Our) to which you have access, install or play Our online or mobile products or services (\"Ralletec Mobile Games Services\") offered by Us or any of its subsidiaries and affiliates (collectively, \"Ralletec Mobile Games\") for PC, game system or mobile device. While the below mentioned terms shall provide You with the guiding principle of Our services, You agree that You have read, understood and agreed to Our Terms & Conditions as is available at [u][c][2A50DAFF]http://www.mobilegames.example/terms-conditions[-][/c][/u][/url].These terms along with those available at Our website, form legally binding contracts between You and Us. "

        + "By using Our services, You affirm that You are competent to review and that You have reviewed and agreed either individually or with Your parent or guardian and they assent to these Terms of Service on Your behalf and take full responsibility for Your compliance with them which are - You shall have non-exclusive, non-transferable, revocable limited license to access and use the Service for Your own non-commercial, entertainment purposes. You shall not create an Account or access the Service if you are under the age of 13 and accept full responsibility for any unauthorized use. If you are between the age of 13 and 17, you represent that your legal guardian has reviewed and agreed to these Terms. You are responsible for any use of your credit card or other payment instrument (e.g. paypal). You shall not have more than one Account at any given time, sell or give away your Account, create an Account using a false identity or information, or on behalf of someone other than yourself. You shall not use the Service if you have previously been removed by Us, or previously been banned from playing any Our games.Your shall be restricted for advertise, solicit or such other means including and not limited to spam e-mail or repetitive messages to anyone. You can also have a valid account on the social networking service (\"SNS\") through which you connect to the service, or have an account with the applications provider for your mobile device. While creating Your account You may be required to provide Us with certain personal information, which may include your name, birth date, e-mail address, and, in some cases, payment information. This information will be held and used in accordance with our privacy policy and relevant notices / policies, if any, provided at the point of information collection or use. If you are required to update an account then certain additional information which may include your personal, professional and other details may be required. You agree that you will supply accurate and complete information to us and that you will update that information promptly after it changes. You understand that on certain page of our website your user ID number, name and profile picture will be publicly available and that search engines may index your name and profile photo. You are responsible for any fees, including internet connection or such other fees that you incur when accessing the service. All rights, title and interest in Our service (including without limitation any games, titles, computer code, themes, objects, characters, character names, stories, dialogue, catch phrases, concepts, artwork, animations, sounds, musical compositions, audio-visual effects, methods of operation, moral rights, documentation, in-game chat transcripts, character profile information, recordings of games played using Our server and or software) shall be owned by Us. We reserve all rights, including without limitation, all intellectual property rights or other proprietary rights, in connection with its content and the service. All content is owned by Us and our affiliates, subsidiaries, licensors. Usage of Our services requires payment of fees and which is required to paid through the modes as specified hereunder.In the Service you may purchase, with “real world” money, a limited, personal, non-transferable, non-sublicensable, revocable license to use (a) “virtual currency”, including but not limited to virtual cash, for use in games; (b) “virtual in-game items” (together with “virtual currency”, “Virtual Items”); and (c) other goods or services (“Merchandise”). You may also obtain a license to use Virtual Items by redeeming third party virtual currency such as Facebook Credits. We may manage, regulate, control, modify or eliminate Virtual Items and/or Merchandise at any time, with or without notice and shall have no liability (whatsoever) either to you or any third party in the event we exercise any such rights. The transfer of Virtual Items and merchandise is prohibited except where expressly authorized by Us. Other than as expressly authorized in the service, you shall not sell, redeem or otherwise transfer Virtual Items or merchandise to any person or entity, including but not limited to another user or any third party. All purchases and redemptions of third party virtual currency made through the service are final and non-refundable.  While using Your account, we shall want You to not share the account or the login information, let anyone else access your account, or do anything else that might jeopardize the security of your Account and You shall be solely responsible for maintaining the confidentiality of the login information, purchases (whether authorized or not), or for anything that happens through your account.In the event you become aware of or reasonably suspect any breach of security, including without limitation any loss, theft, or unauthorized disclosure of the login information, you must immediately notify Us and modify your login information. We reserve the right to remove or reclaim any usernames at any time and for any reason, including but not limited to claims by a third party that a username violates such third party’s rights. You are also advised not to use your account to engage in any illegal conduct;not to carry out cheating of any kind (including by exploiting any bug or error) or exploiting any deficiency in our code or design, or in the code or design of any third party product or service used in connection with the service, which shall help You to gain an unfair advantage or to gain unearned or unauthorized privileges, access or abilities not clearly intended by the product’s design; not to sublicense, rent, lease, sell, trade, gift, bequeath or otherwise transfer your account or any virtual items associated with your account to anyone without our written permission. You shall refrain from using inappropriate language, including language that may look, sound like, stand for, hint at, abbreviate, or insinuate profanity, hate speech (including but not limited to racial, ethnic, or religious slurs), illegal drugs/controlled substances or illegal activities. If we have reasons to believe that you are non complying with the requirements as mentioned above, then we reserve the right to a) remove, at any time and without notice, any content from the service; b) contact your ISP regarding any inappropriate activities by you on the service;c) immediately terminate or suspend Our services. The decision to suspend or terminate accounts will be made at the sole discretion and which shall be final.We may terminate access to our products and/or services (and/or any portion thereof) at any time either by giving you notice or without any notice (which shall be Our sole discretion) of termination on any of our applicable products or service.  We may also terminate access to Our services for violation of this terms & conditions, if we (in our sole discretion) deem that your use of Our Services renders Us less safe for others and/or minors or for illegal or improper use of Our Services, Content, Entitlement, products, or our Intellectual Property as determined by Us at Our sole discretion.We may modify these terms at any time and such revisions shall be effective within fifteen (15) days of our posting at our website and we request You to refer to our website for a detailed description. We wish You a happy gaming experience and for any support we can be reached at [c][583D1FFF]support@mobilegames.example[-][/c]";

    string Hd_LicenseAggrement = "END USER LICENSE AGREEMENT";
    /// <summary>
    /// Body text for the license popup, passed with its heading to PopUp_Call by OnEula_Click.
    /// </summary>
    public string LicenseAggrement =
        "This End User License Agreement (EULA) describes the terms on which Ralletec Mobile Games(“We/Us/Our”) offers you access to an account (the \"account\") to play and any expansion packs (individually and collectively, the \"game\"). By playing the game, you accept to these EULA.  You agree that we retain the unfettered right to modify games and all aspects of characters, items and coin (collectively, \"Virtual Goods\") therein. You acknowledge that we are and will be constantly making changes to games. You acknowledge that such changes shall be at Our sole discretion and we may modify features, functions or abilities of any element of the game or any Virtual Goods. You shall therefore never assert or bring any claim or suit against Us, Our licensor(s), or any employees in regards to the same. Accounts are available only to adults or, in their discretion, their minor child. If You are a minor, Your parent(s) or guardian(s) must complete the registration process, in which case they will take full responsibility for all obligations under this EULA. To access our service or play the Game, you are required to accept and agree to this EULA and the terms as mentioned in our website [u][c][2A50DAFF]https://www.mobilegames.example/eula[-][/c][/u][/url]. In addition to the compliance requirements as provided by Us, You shall be responsible for payments including and not limited to hardware, software, service and other costs required to access your Account and applicable taxes. Neither this EULA nor Your Account entitles You to any subsequent releases of the Software, nor to any expansion packs or similar ancillary products, without paying applicable charges. You understand that we may be required to update or otherwise enhance the game at any time and in doing so incur no obligation to furnish such updates to You pursuant to this EULA. You understand that we may be required to amend this EULA at many times and which shall be done at Our sole discretion. Amendments shall be communicated to you at the time you log into Your account. Such amendments shall be effective whenever we make the notification available for Your review. You may not use any third party software to modify our games to change Game play. You may not create, facilitate, host, link to or provide any other means through which the services may be accessed, such as through server emulators. You may not take any action which imposes an unreasonable or disproportionately large load on our infrastructure. You may not sell or auction (or host or facilitate the ability to allow others to buy, sell or auction) any Game characters, items, coin or copyrighted material.We may terminate this EULA and/or suspend your account immediately and without notice if You breach EULA or repeatedly infringe any third party intellectual property rights, or if we are unable to verify or authenticate any information You provide to us, or upon gameplay, chat or any player activity whatever which we, in Our sole discretion, determine is inappropriate and/or in violation of the spirit of the services being provided. If we terminate this EULA or suspend Your account under these circumstances, You will lose access to Your account for the duration of the suspension and/or the balance of any prepaid period without any refund. We may also terminate EULA if we decide, in Our sole discretion, to discontinue offering any specific game, in which case we may provide You with a prorated refund of any prepaid amounts, at Our sole discretion. You may terminate Your account at any time through the account registration process. If You terminate Your account during Your initial free period, (if provided) Your account will be closed at the end of the free period and You will not be billed. If you terminate your Account during any game pass cycle, Your account will be closed at the end of the then-current cycle and You will not be billed again unless You affirmatively reopen the Account. \tWe do not give full or partial refunds for Game Pass periods that you have purchased. We provide the software, account, game and all other services on \"As Is Basis.\" we and Our suppliers expressly disclaim all warranties or conditions of any kind, express, implied or statutory, including without limitation the implied warranties of title, noninfringement, merchantability and fitness for a particular purpose. Without limiting the foregoing, we do not ensure continuous, error-free, secure or virus-free operation of the game, Your account or continued operation or availability of any given server and we are not liable for any delay or failure to perform resulting from any causes beyond Our reasonable control. Further, we cannot and do not promise or ensure that You will be able to access Your account whenever You want, and there may be extended periods of time when You cannot access Your account. You shall comply with all applicable laws regarding Your use of the software, Your access to Your account and Your playing of the game. Without limiting the foregoing, You may not download, use or otherwise export or re-export the Software except in full compliance with all applicable laws and regulations, including, without limitation, the laws of the India. This EULA is governed in all respects by Indian laws and Parties herein submit to personal jurisdiction in Mumbai and further agree that any cause of action relating to this Agreement shall be brought in the Courts of Mumbai, India. If any provision of this Agreement is held to be invalid or unenforceable, such provision shall be struck and the remaining provisions shall be enforced. All services hereunder are offered by Ralletec Mobile Games, located at Unit 1, Example House, Sample Road, Example City, India and if You have any questions regarding these EULA, please contact us via email at [c][583D1FFF]support@mobilegames.example[-][/c]";

    string Hd_PrivacyPolicy = "PRIVACY POLICY";
    /// <summary>
    /// Built by concatenation: the main policy comes first, then a second policy section and four
    /// numbered paragraphs about a third-party SDK, each opened with newlines.
    /// </summary>
    public string PrivacyPolicy =
    "Ralletec Mobile Games (We / Us / Our) is committed to protecting Your privacy and this Privacy Policy explains the use of information collected and creating a bonded and strong relationship with You. This policy shall be applicable where You pass on your information through engagement, third-party sites linked to our services and information collected by Us online. As used in this Policy, \"Personal Information\" means information about you that is personally identifiable like your name, address, e-mail address, or phone number, and other information that is not otherwise publicly available.  To make uncertainties like what kind of information and why do we collect, let us understand the primary goal, which is to provide you with a unique and customized experience for Our Games and to deliver best services, products, and more relevant contents to you.  We bring to Your knowledge that collecting information from You is being done on a voluntary basis. Your privacy matters to Us and we would therefore request You to go through this document and those available at Our website, which shall help you understand our best practices.  Our Best practices include using of cookies to track general, non-personal information about Our users (e.g., user name, pages viewed, time spent on our products, the websites visited and other data) for statistical and market research purposes. The information is collected on an aggregated and anonymous basis and is used for building better design and user friendly interface for Our users.  Like most internet services, we may also use log files on the server side and the data shall include Your IP address, browser type, application, internet service provider / telecom provider, referring/exit web pages, platform type, date/time stamp, and user activity (e.g., feature usage, user rankings, game statistics). We may use server log data to analyze trends, administer the services offered through our Products.  In addition, there may be logs and temporary files that are stored on Our servers which shall have information related to Your account, preference settings, system notifications as well as other data.  On methods of collecting and Use of information, we would request You to refer to our Policy at [u][c][2A50DAFF]http://www.mobilegames.example/privacy-policy[-][/c][/u][/url]. We follow generally accepted industry standards to protect the personally identifiable information submitted to Us, however we would like to remind You that the method of transmission over the Internet, or methods of electronic storage, are not 100% secure. Therefore, while we strive to use commercially acceptable means to protect your personal information, we cannot guarantee its absolute security. If you have any questions about the security measures, you can email [c][583D1FFF]support@mobilegames.example[-][/c]. we utilize a credit card processor to process Your payments and these third parties shall have access to Your name, email address and credit card information. However please be aware that these third parties are not permitted to use Your information for their own promotional purposes. Alternatively You can have the option to use the payment options as mentioned and listed at the Link. Your information will be subject to disclosure if we believe in good faith that it is required by law (e.g., court order or subpoena) or such disclosure helps enforce " + "\n\n(i) Our Terms of Use, contests, sweepstakes, promotions, or game rules; (ii) protect your safety or security, including the safety and security of your property; or (iii) protect the safety and security of our website or third parties. We would once again like to assure You that apart from what is listed above, we do not keep any other information. If Your personally identifiable information changes, or if you no longer desire Our service, You may correct, update or delete it by making a request to us or by contacting us at the email address provided above. We will respond to your request to access within 30 days. Simultaneously Parents are also welcome to contact us about any personally identifiable information about their child by email. Parents may request for i) discontinue collection and use of their Child's Personal Information, ii) delete the Child's Personal Information, which can be done by contacting us at the email address provided above. You will understand that we may periodically be required to update and modify our Policy to reflect changes in the types of information we collect, the means we use to collect and/or usage. We will attempt to notify You of any such update or modification. However, You shall be responsible for periodically reviewing the Policy and Your use of products or services shall signify that You have read, understood and agreed to the updated or modified Policy.  Your usage of the services will signify your acceptance of the Policy and if You do not agree with any terms described in this Policy, we would request you to exit. You can contact us for any questions, complaints or comments regarding our Privacy Policy Statement at [c][583D1FFF]support@mobilegames.example[-][/c]"


    // RBL Policy
    + "\n\n  (i). This app contains a software development kit (“SDK”) from a third party, Red Brick Lane Marketing Solutions Private Limited (“RBL”). The SDK is integrated with this app for the purposes of profiling the device on media consumption and other device data and utilizing the same to target relevant content and ads to the device (“Services”) pursuant to the terms and conditions of RBL Services. Further details can be obtained by clicking following link [u][c][2A50DAFF]https://www.zapr.in/privacy/[-][/c][/u][/url]." +
    "\n \n(ii). If you do not wish for RBL to identify media content viewing around your mobile device, please opt out of all RBL Services via the privacy button at the end." +
    "\n \n(iii). RBL does not collect any personally identifiable information or audio/video/image/contact files from your mobile device." +
    "For any questions or clarifications please reach out to: [c][583D1FFF]privacy@zapr.in[-][/c]." +
    "\n \n(iv). RBL also automatically receives and tracks certain data about your mobile device (such as your device-type, installed software and language preference) or desktop interface; and may create a unique device or user ID for you." +
    "In some cases, RBL can automatically detect or infer your location using GPS, your IP address, etc., but often your operating system will require you to grant RBL permission to access your GPS settings; please refer to your device’s system settings regarding location services.";

    /// <summary>
    /// Sets the static instance. A copy that wakes later would replace it.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Runs each time the object is enabled, so the three click types are reassigned on every show.
    /// accept_btn keeps whatever type it already has.
    /// </summary>
    void OnEnable()
    {
        terms_btn.clickType = ClickType.OnClick_TermsAndConditions;
        privacy_btn.clickType = ClickType.OnClick_Privacy;
        eula_btn.clickType = ClickType.OnClick_Eula;
    }


    /// <summary>
    /// Marks acceptance by storing 1 under the PlayerPrefs key EULA, hides this screen and asks
    /// GUIManager to pan the camera.
    /// </summary>
    internal void OnAccept_Click()
    {

        // PlayerPrefs holds writes in memory until Unity saves them, for example on a normal quit
        // or an explicit Save call.
        PlayerPrefs.SetInt("EULA", 1);

        // Once this object is inactive, its OnEnable runs again when it is reactivated, and that
        // reassigns the button types.
        gameObject.SetActive(false);

        GUIManager.instance.Camera_Pan();


    }

    /// <summary>
    /// Opens the license text. The popup is switched off and then on, so its OnDisable and OnEnable
    /// run again even if it is already open. The EULA container is then shown, and the heading and
    /// body are passed to the popup. The other containers are left as they are.
    /// </summary>
    internal void OnEula_Click()
    {
        popup_Eula.SetActive(false);
        popup_Eula.SetActive(true);
        eulaContainer.SetActive(true);

        // Called after the reactivation, so any setup in the popup's OnEnable runs before this
        // content is applied.
        PopUp_Eula.instance.PopUp_Call(Hd_LicenseAggrement, LicenseAggrement);
    }

    /// <summary>
    /// Same sequence as OnEula_Click, using the privacy container and the privacy text.
    /// </summary>
    internal void OnPrivacy_Click()
    {
        popup_Eula.SetActive(false);
        popup_Eula.SetActive(true);
        privacyContainer.SetActive(true);
        PopUp_Eula.instance.PopUp_Call(Hd_PrivacyPolicy, PrivacyPolicy);


    }

    /// <summary>
    /// Same sequence as OnEula_Click, using the terms container and the terms text.
    /// </summary>
    internal void OnTermsAndConditions_Click()
    {
        popup_Eula.SetActive(false);
        popup_Eula.SetActive(true);
        termsContainer.SetActive(true);
        PopUp_Eula.instance.PopUp_Call(Hd_TermsAndServices, TermsAndServices);


    }



    /// <summary>
    /// Forwards the OK press to the popup singleton. This class does not hide any container itself.
    /// </summary>
    internal void OnPopUp_Ok()
    {
        PopUp_Eula.instance.PopUp_OkBtn();

    }

}
