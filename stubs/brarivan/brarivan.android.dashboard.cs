// Stand-in for the vendor framework, FoodApp's service link for the dashboard: the report service's ABO/EKS statistics and the PRDX service's start-page news.
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Text.Json.Nodes;
using com.biz.brarivan.cloud.model;

namespace com.biz.brarivan.android
{
  public partial class FoodApp {
    /// <summary>On logout: the user's statistics and watched ingredients go; the next login asks for them again.</summary>
    public void forgetDashboardData() {
      PresentationModel.ABOSearchModel.clear();
      PresentationModel.ABOSearchModel.notifyDataHasChanged();
      PresentationModel.setABOSelectedOnServerYet(false, false);
      PresentationModel.EKSStatisticsSelectedOnServerYet = false;
      Services.updateABOStatistics(null);
      Services.updateEKSStatistics(null);
    }

    /// <summary>Answers the dashboard's service requests (statistics, start-page news) on a worker thread; false for the other requests.</summary>
    private bool serveDashboard(FoodAppServices.ServiceRequest request) {
      var intent = request.Intent;
      string cmd = intent.getStringExtra(request.Service == FoodAppServices.PRDX_SERVICE ? "prdx.service.cmd" : "report.service.cmd");
      bool abo = cmd == ServerEventType4FoodAppConst.REPORT_SERVICE_QUERY_ABO_STATISTICS.ToString(CultureInfo.InvariantCulture);
      bool eks = cmd == ServerEventType4FoodAppConst.REPORT_SERVICE_QUERY_EKS_STATISTICS.ToString(CultureInfo.InvariantCulture);
      bool news = request.Service == FoodAppServices.PRDX_SERVICE && cmd == global::com.biz.brarivan.cloud.ServerEventType4FoodAppEnum.startPageNews.ToString();
      if (!(news || (request.Service == FoodAppServices.REPORT_SERVICE && (abo || eks)))) return false;
      string session = ServletWriter.sessionId;
      Task.Run(() => {
        try {
          if (news) {
            var a = global::com.biz.brarivan.cloud.ws.WebService.call("startPageNews", new JsonObject { ["since"] = intent.getLongExtra("prdx.query.params", 0L) });
            if (a["feeds"] is JsonArray feeds)
              foreach (var f in feeds) Services.notifyDashboardNews((string)f["uri"], (string)f["title"]);
            return;
          }
          postToUIThread(selectStatistics(abo, session));
        }
        catch (Exception e) { handleException(e); }
      });
      return true;
    }

    /// <summary>
    /// Asks the server for the statistics of the watched ingredients (ABO, which selects those ingredients too) or of the
    /// watched prices (EKS), on a worker thread; the answer is applied by the returned action on the UI thread. Without
    /// a session they fall back to none and are asked again later.
    /// </summary>
    private Action selectStatistics(bool abo, string session) {
      JsonObject s = session == null ? null : global::com.biz.brarivan.cloud.ws.WebService.call(abo ? "aboStatistics" : "eksStatistics", new JsonObject { ["sessionId"] = session });
      bool ok = global::com.biz.brarivan.cloud.ws.WebService.ok(s);
      int updated = ok ? (int)s["updated"] : 0, watched = ok ? (int)s["watched"] : 0;
      // The report service tells the platform of the counts; its notification shows them (none when both are 0).
      if (ok) DeferredPlatformHandler.getTileNotification().handleUpdates4Report(Resources.getString(abo ? "dashboard_header_ingredient_updates" : "dashboard_header_wstprse_updates"),
        string.Format(CultureInfo.CurrentCulture, Resources.getString(abo ? "dashboard_products_are_being_watched" : "dashboard_prices_are_being_watched"), watched), updated, watched,
        DateTimeHelperClass.CurrentUnixTimeMillis(), false, abo ? ServerEventType4FoodAppConst.REPORT_SERVICE_QUERY_ABO_STATISTICS : ServerEventType4FoodAppConst.REPORT_SERVICE_QUERY_EKS_STATISTICS,
        abo ? "icon_ingredients_on" : "icon_wstprse_on", abo ? "icon_ingredients_on" : "icon_wstprse_on");
      return () => {
        if (abo) {
          // The statistics query selects the watched ingredients (ABO) too.
          var model = PresentationModel.ABOSearchModel;
          model.clear();
          if (ok && s["watches"] is JsonArray watches)
            foreach (var w in watches) model.add(new global::com.biz.brarivan.cloud.beans.ABO { id = new global::com.biz.brarivan.j2pcl.math.BigDecimal(w["id"].ToJsonString()), Name = (string)w["name"], updated = (bool)w["updated"] }, true);
          model.notifyDataHasChanged();
          PresentationModel.setABOSelectedOnServerYet(ok, ok);
          Services.updateABOStatistics(ok ? new global::com.biz.brarivan.j2pcl.lang.ABOStatistics(updated, watched) : null);
        }
        else { if (!ok) PresentationModel.EKSStatisticsSelectedOnServerYet = false; Services.updateEKSStatistics(ok ? new global::com.biz.brarivan.j2pcl.lang.EKSStatistics(updated, watched) : null); }
      };
    }
  }
}
