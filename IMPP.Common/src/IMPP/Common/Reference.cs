namespace IMPP.Common {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getAppParametersCompletedEventHandler(object sender, getAppParametersCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getAppTypeCompletedEventHandler(object sender, getAppTypeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getNeedInStallAppsCompletedEventHandler(object sender, getNeedInStallAppsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getAppStoreListCompletedEventHandler(object sender, getAppStoreListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getAppStoreList2CompletedEventHandler(object sender, getAppStoreList2CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getAppPatchListCompletedEventHandler(object sender, getAppPatchListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getAppPatchList2CompletedEventHandler(object sender, getAppPatchList2CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void subscribeAppCompletedEventHandler(object sender, subscribeAppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void unSubscribedAppCompletedEventHandler(object sender, unSubscribedAppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getMobileAppStoreListCompletedEventHandler(object sender, getMobileAppStoreListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void mobileSubscribeAppCompletedEventHandler(object sender, mobileSubscribeAppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void mobileUnSubscribedAppCompletedEventHandler(object sender, mobileUnSubscribedAppCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getAppSequenceListCompletedEventHandler(object sender, getAppSequenceListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void updateAppSequenceCompletedEventHandler(object sender, updateAppSequenceCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void getNeedInStallApps2CompletedEventHandler(object sender, getNeedInStallApps2CompletedEventArgs e);
}
