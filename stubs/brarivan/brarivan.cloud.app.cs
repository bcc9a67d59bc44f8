// Stand-in for the vendor framework, namespace com.biz.brarivan.cloud.app: only the members the app calls.
// Its types derive from or are implemented by app types (calletia.shared.BrarivanArticleDetail), so they are
// compiled with the app: calletia/src/shared/BrarivanArticleDetail4ABO.cs (this namespace),
// BrarivanArticleDetail4EKS.cs and WST7HeaderValuePair.cs (calletia.shared, the namespace all their users import).
